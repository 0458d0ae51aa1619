/*
 * Declares an internal class with no members, state or behavior.
 */
namespace DorsaTra.ZenreLin
{
    class RotinasBancoDeDados
    {

    }
}
