/*
 * Static slots for the configuration XML elements that LinkRef reads from; the private constructor
 * stops other classes from creating instances.
 */
using System.Xml;

namespace game.model.netip
{
    /// <summary>
    /// 服务器与链接配置
    /// </summary>
    public class XmlRef
    {
        public static XmlElement serverXml;
        public static XmlElement server;
        public static XmlElement actionXml;

        private XmlRef()
        {
        }
    }
}
