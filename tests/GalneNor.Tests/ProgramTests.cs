using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using GalneNor.Forms;
using GalneNor.General;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace GalneNor.Tests
{
    public class ProgramTests
    {
        /// <summary>
        /// Activation needs a licence server and none is reachable, so the code must be refused
        /// while the licence stays as it was (type none, code "DEMO").
        /// </summary>
        [Fact]
        public void Register_ActivationWithoutALicenceServer_IsRefusedAndChangesNothing()
        {
            Ortam.Baslat();
            using (fResultRegister f = new fResultRegister())
            {
                // The callback returns false for any other form so that only the registration
                // dialog gets the code typed and the activate button pressed.
                Ortam.Sonraki(form =>
                {
                    if (!(form is fResultRegister)) return false;
                    Ortam.Bul<TextBox>(form, "textKod").Text = "ABC-123";
                    Ortam.Cagir(form, "cmdAktive_Click", null, EventArgs.Empty);
                    form.Close();
                    return true;
                });
                f.ShowDialog();
            }
            Assert.Contains(Ortam.Mesajlar, m => m.Contains("ulaşılamadı"));
            Assert.Equal(clsRegister.enumLisansTipi.none, clsGeneral.Register.lisansTipi);
            Assert.Equal("DEMO", clsGeneral.Register.activationCode);
        }

        [Fact]
        public void Upgrade_FromALocalWebServer_UnpacksTheNewerVersionBesideTheProgram()
        {
            string klasor = Ortam.Baslat();
            File.WriteAllText(Path.Combine(klasor, "GalneNor.exe"), "eski");
            // Binding to port 0 lets the OS choose a free port. The port is then released so the
            // web server below can take it.
            TcpListener bos = new TcpListener(IPAddress.Loopback, 0);
            bos.Start();
            int port = ((IPEndPoint)bos.LocalEndpoint).Port;
            bos.Stop();
            clsGeneral.upgradeURL = "http://127.0.0.1:" + port + "/upgrade.xml";
            byte[] zip;
            using (MemoryStream ms = new MemoryStream())
            {
                using (ZipOutputStream z = new ZipOutputStream(ms))
                {
                    z.PutNextEntry(new ZipEntry("GalneNor.exe"));
                    byte[] icerik = System.Text.Encoding.UTF8.GetBytes("yeni");
                    z.Write(icerik, 0, icerik.Length);
                }
                zip = ms.ToArray();
            }
            string xml = "<Programlar><Program><Program_ismi>GalneNor</Program_ismi><Versiyon>99.00.00.00</Versiyon>" +
                         "<Kaynak>http://127.0.0.1:" + port + "/GalneNor.zip</Kaynak></Program></Programlar>";
            HttpListener web = new HttpListener();
            web.Prefixes.Add("http://127.0.0.1:" + port + "/");
            web.Start();
            Thread sunucu = new Thread(() =>
            {
                // Exactly two requests are served: first the version list, then the archive it
                // names.
                for (int i = 0; i < 2; i++)
                {
                    HttpListenerContext c = web.GetContext();
                    // Paths ending in ".zip" get the archive and every other path gets the XML.
                    byte[] cevap = c.Request.Url.AbsolutePath.EndsWith(".zip") ? zip : System.Text.Encoding.UTF8.GetBytes(xml);
                    c.Response.OutputStream.Write(cevap, 0, cevap.Length);
                    c.Response.Close();
                }
            });
            sunucu.Start();
            try
            {
                Assert.True(clsUpdate.UpgradeKontrol());
            }
            finally
            {
                // Stopping the listener also releases the server thread if it is still waiting in
                // GetContext because fewer than two requests arrived.
                web.Stop();
            }
            Assert.Equal("yeni", File.ReadAllText(Path.Combine(klasor, "GalneNor.exe")));
            // The replaced executable is kept beside the new one, renamed with a .DEL extension.
            Assert.Equal("eski", File.ReadAllText(Path.Combine(klasor, "GalneNor.DEL")));
        }
    }
}
