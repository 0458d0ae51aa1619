/*
 * Reads every worksheet of an Excel workbook into one DataSet, one DataTable per sheet named after
 * it. The method opens an OLE DB connection, lists the sheets from the provider's schema table,
 * and fills one table per sheet with a SELECT over it.
 */
using System;
using System.Data.OleDb;
using System.Data;
using DorsaTra.TorlaLor;

namespace DorsaTra.SydeLix
{
    /// <summary>
    /// Classe de Utilitarios para Arquivo Excel
    /// </summary>
    public class ArquivoExcel
    {
        /// <summary>
        /// Método para retornar todas as planilhas de um arquivo xlsx, requer a biblioteca "O Office Access Database Engine Object"
        /// https://www.microsoft.com/pt-br/download/details.aspx?id=13255
        /// </summary>
        /// <param name="FileName"></param>
        /// <returns></returns>
        public static DataSet GetDataSet_ForXlsx(string FileName)
        {
            DataSet retorno = new DataSet();
            try
            {
                // HDR=Yes makes the first row of each sheet supply the column names instead of
                // being read as data.
                string connectionString = string.Format("Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};Extended Properties=\"Excel 12.0;HDR=Yes;IMEX=0\"", FileName);
                using (OleDbConnection Connection = new OleDbConnection(connectionString))
                {
                    Connection.Open();

                    // The fourth restriction keeps only schema rows of type TABLE, so each
                    // remaining row names something the loop can select from.
                    DataTable sheets =
                        Connection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables,
                        new object[] { null, null, null, "TABLE" });

                    foreach (DataRow dataRow in sheets.Rows)
                    {
                        string worksheet = dataRow["TABLE_NAME"].ToString();

                        // The name is wrapped in brackets so names with spaces or '$' still form a
                        // valid table reference.
                        using (OleDbCommand Command = new OleDbCommand(@"SELECT * FROM [" + worksheet + "]", Connection))
                        {
                            Command.CommandType = CommandType.Text;

                            DataTable dt = new DataTable(worksheet);

                            // The table joins the DataSet before it is filled; if Fill throws, the
                            // exception propagates and the partly built DataSet is never returned.
                            retorno.Tables.Add(dt);

                            using (OleDbDataAdapter adapter = new OleDbDataAdapter(Command))
                            {
                                adapter.Fill(dt);
                            }
                        }
                    }
                }

                return retorno;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
