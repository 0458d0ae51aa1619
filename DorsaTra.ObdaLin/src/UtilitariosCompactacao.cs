using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace DorsaTra.ObdaLin.Sat
{
    public static class UtilitariosCompactacao
    {
        /// <summary>
        /// Writes a new zip with each file at its root under its own name (an old zip of the same
        /// name is replaced).
        /// </summary>
        public static void CompactarArquivos(List<FileInfo> arquivos, string fileNameZip)
        {
            if (File.Exists(fileNameZip)) File.Delete(fileNameZip);
            using (ZipArchive zip = ZipFile.Open(fileNameZip, ZipArchiveMode.Create))
            {
                foreach (FileInfo arquivo in arquivos)
                    zip.CreateEntryFromFile(arquivo.FullName, arquivo.Name);
            }
        }
    }
}
