/*
 * Converts objects to and from XML with XmlSerializer, and lists the message types whose names
 * head each request clsLogoObject sends to the object server. The serialized text becomes the body
 * of those requests.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace GalneNor.General
{
    /// <summary>
    /// Turns the program's objects into XML text and back, and names each kind of message that
    /// goes to the object server.
    /// </summary>
    public static class clsIletisim
    {
        /// <summary>
        /// Only the member names go on the wire, through ToString. Renaming a member changes the
        /// text the server must recognise; the numeric values are not used.
        /// </summary>
        public enum enumType
        {
            ServisTest,
            sayimEmail, sayimEksikFisi, sayimFazlaFisi,
            SatisIrsaliye, AlisIrsaliye, DevirFisi, FireFisi, SarfFisi, AmbarFisi, TalepAmbarFisi,
            SiparisSatis, SiparisAlis, ToplamaAmbarFisi, ToplamaKontrolIrsaliye,
            AracYuklemeAmbarFisi, UretimToplamaAmbarFisi, HizliUretim
        }

        public static string SerializeToString(object obj)
        {
            // Uses the runtime type, so a derived object writes its own public members.
            XmlSerializer serializer = new XmlSerializer(obj.GetType());
            using (StringWriter writer = new StringWriter())
            {
                serializer.Serialize(writer, obj);
                return writer.ToString();
            }
        }

        public static T FromXml<T>(string xml)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (StringReader reader = new StringReader(xml))
            {
                return (T)serializer.Deserialize(reader);
            }
        }
    }
}
