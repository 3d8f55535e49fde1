/*
 * Checks the object-server client. After StartLObjectConnect, each send method gets a fiche with
 * one line and must return true. The documents the Sunucu received are then read back as XML
 * files. Satirli gives any fiche a single line for item 501 with quantity 3. The second test calls
 * the private Gonder by reflection to see a refusal reported as false with a message. It also
 * checks that connecting with no server fails and leaves no client.
 */
using System;
using System.IO;
using System.Linq;
using GalneNor.General;
using GalneNor.Siniflar;
using Xunit;

namespace GalneNor.Tests
{
    public class LogoObjectTests
    {
        /// <summary>
        /// Works for every fiche whose line type derives from baseFicheDetail. The fiche is
        /// returned for chaining, though the test ignores it.
        /// </summary>
        private static T Satirli<T, TDetay>(T fis, System.ComponentModel.BindingList<TDetay> detay, TDetay satir) where TDetay : baseFicheDetail
        {
            satir.stokID = 501;
            satir.miktar = 3;
            detay.Add(satir);
            return fis;
        }

        [Fact]
        public void EachDocumentKind_ArrivesAtTheObjectServerWithItsLines()
        {
            Ortam.Baslat();
            using (Sunucu s = Sunucu.LObject())
            {
                Assert.True(clsLogoObject.StartLObjectConnect());
                var satis = new clsSatisIrsaliye(); Satirli(satis, satis.detay, new clsSatisIrsaliye.clsDetay());
                var alis = new clsAlisIrsaliye(); Satirli(alis, alis.detay, new clsAlisIrsaliye.clsDetay());
                var ambar = new clsAmbarFisiOnline(); Satirli(ambar, ambar.detay, new clsAmbarFisiOnline.clsDetay());
                var talep = new clsOnlineTalepFisi(); Satirli(talep, talep.detay, new clsDetay());
                var toplama = new clsToplamaFisi(); Satirli(toplama, toplama.detay, new clsToplamaFisi.clsDetay());
                var kontrol = new clsToplamaKontrolFisi(); Satirli(kontrol, kontrol.detay, new clsToplamaKontrolFisi.clsDetay());
                var yukleme = new clsAracYuklemeFisi(); Satirli(yukleme, yukleme.detay, new clsAracYuklemeFisi.clsDetay());
                var uretim = new clsUrerimMalzemeToplamaFisi(); Satirli(uretim, uretim.detay, new clsUrerimMalzemeToplamaFisi.clsDetay());
                Assert.True(clsLogoObject.SendSatisIrsaliyeToServerObject(satis));
                Assert.True(clsLogoObject.SendAlisIrsaliyeToServerObject(alis));
                Assert.True(clsLogoObject.SendOneOnlineAmbarFisiToServerObject(ambar));
                Assert.True(clsLogoObject.SendOneOnlineTalepToAmbarFisiToServerObject(talep));
                Assert.True(clsLogoObject.SendOneToplamaIcinAmbarFisiToServerObject(toplama));
                Assert.True(clsLogoObject.SendOneToplamaKontrolIcinIrsaliyeToServerObject(kontrol));
                Assert.True(clsLogoObject.SendOneAracYuklemeIcinAmbarFisiIrsaliyeToServerObject(yukleme));
                Assert.True(clsLogoObject.SendOneUretimMalzemeToplamaIcinAmbarFisiToServerObject(uretim));
                // The count email has no lines, so only the first eight files are checked for
                // stokID 501.
                Assert.True(clsLogoObject.SendSayimEmailToServerObject(new clsSayimEmail(), clsIletisim.enumType.sayimEksikFisi));
                clsLogoObject.StopLObjectConnect();

                string[] belgeler = s.Belgeler();
                // Nine sends give nine files in send order, with the sales dispatch first and the
                // count email last.
                Assert.Equal(9, belgeler.Length);
                Assert.EndsWith("_SatisIrsaliye.xml", belgeler[0]);
                Assert.EndsWith("_sayimEksikFisi.xml", belgeler[8]);
                Assert.All(belgeler.Take(8), b => Assert.Contains("<stokID>501</stokID>", File.ReadAllText(b)));
            }
        }

        [Fact]
        public void Refusal_AndNoServer_ReturnFalse()
        {
            Ortam.Baslat();
            using (Sunucu s = Sunucu.LObject())
            {
                Assert.True(clsLogoObject.StartLObjectConnect());
                Assert.True(clsLogoObject.ServisTestObject(clsGeneral.Ayarlar));
                // A bare <fis> document of kind AmbarFisi is refused. The method reports false and
                // shows a message containing kabul etmedi.
                Assert.False((bool)typeof(clsLogoObject).GetMethod("Gonder", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                    .Invoke(null, new object[] { clsIletisim.enumType.AmbarFisi, "<fis>" }));
                Assert.Contains(Ortam.Mesajlar, m => m.Contains("kabul etmedi"));
                Assert.Empty(s.Belgeler());
            }
            // The Sunucu is disposed by here, so connecting finds no server, fails and leaves
            // LObjectClient null.
            Assert.False(clsLogoObject.StartLObjectConnect());
            Assert.Null(clsGeneral.LObjectClient);
        }
    }
}
