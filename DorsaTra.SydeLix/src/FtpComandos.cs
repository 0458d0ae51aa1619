using System;
using System.Net;
using System.IO;
using DorsaTra.TorlaLor;

namespace DorsaTra.SydeLix
{
    /// <summary>
    /// ConfiguraFtp must be called before EnviarArquivo, because the request is built from the
    /// stored domain and credentials.
    /// </summary>
    internal class FtpComandos
    {
        string dominioFtp;
        string usuarioFtp;
        string senhaFtp;

		public void ConfiguraFtp(string dominio, string usuario, string senha)
		{
			this.dominioFtp = dominio;
			this.usuarioFtp = usuario;
			this.senhaFtp = senha;
		}



		public void EnviarArquivo(string[] arquivoParaEnvio)
        {
            try
            {
                // dominioFtp is used as the complete target URI. Local file names are never added
                // to it.
                FtpWebRequest clsRequest = (FtpWebRequest)WebRequest.Create(new Uri(this.dominioFtp));
                clsRequest.Method = WebRequestMethods.Ftp.UploadFile;
                // Clears any system proxy. FtpWebRequest through an HTTP proxy cannot upload.
                clsRequest.Proxy = null;

                //binary mode
                clsRequest.UseBinary = true;
                //username and password to login
                clsRequest.Credentials = new NetworkCredential(this.usuarioFtp, this.senhaFtp);
                FtpWebResponse clsResponse;
                foreach (string item in arquivoParaEnvio)
                {
                    //get contents of file
                    var fileinfo = new FileInfo(item);
                    // Each file is read whole into memory. A file over int.MaxValue bytes fails at
                    // Convert.ToInt32.
                    byte[] fileContents = new byte[fileinfo.Length];
                    using (FileStream fr = fileinfo.OpenRead())
                    {
                        fr.Read(fileContents, 0, Convert.ToInt32(fileinfo.Length));
                    }
                    //copy contents of file to request
                    using (Stream reqStream = clsRequest.GetRequestStream())
                    {
                       reqStream.Write(fileContents, 0, fileContents.Length);
                    }
                    //get response
                    clsResponse = (FtpWebResponse)clsRequest.GetResponse();
                }
            }
            catch (WebException)
             {
                // WebException is rethrown unchanged, and other exceptions propagate as well.
                throw;
			}
        }
    }
}
