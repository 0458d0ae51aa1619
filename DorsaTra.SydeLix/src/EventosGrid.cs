using System;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DorsaTra.TorlaLor;

namespace DorsaTra.SydeLix
{
    /// <summary>
    /// Liga à grade o menu de contexto padrão (exportar para Excel, salvar o layout, restaurar o layout padrão)
    /// e carrega o layout salvo da grade no formulário.
    /// </summary>
    public class EventosGrid
    {
        private readonly GridControl gridControl;
        private readonly GridView gridView;
        private readonly Form form;

        public EventosGrid(GridControl _GridControl, GridView _GridView, Form _Form)
        {
            gridControl = _GridControl;
            gridView = _GridView;
            form = _Form;

            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add("Exportar para Excel", Properties.Resources.exporttoxlsx_16x16, (s, e) => Executar(() => UtilitariosDevExpress.ExportaGridExcel(gridControl)));
            menu.Items.Add("Salvar Layout", Properties.Resources.customizegrid_16x16, (s, e) => Executar(() => UtilitariosDevExpress.SalvarLayoutGrid(gridView, form, string.Empty, null)));
            menu.Items.Add("Restaurar Layout Padrão", Properties.Resources.refresh2_16x16, (s, e) => Executar(() => UtilitariosDevExpress.RestauraPadraoGrid(gridView, form, string.Empty, null)));
            gridControl.ContextMenuStrip = menu;

            UtilitariosDevExpress.LoadLayoutGrid(gridView, form, string.Empty, null);
        }

        private static void Executar(Action acao)
        {
            try
            {
                acao();
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
        }
    }
}
