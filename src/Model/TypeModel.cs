/*
 * Loads the list of selectable types from an XML file whose path comes from the XmlPath app
 * setting. GetTreeList reads the file text through GetStringByXml, parses it, and turns each Node
 * element found under a Tree element into a DataType. Every step lets its exceptions reach the
 * caller.
 */
using System;
using System.Linq;
using GeneraProperty;
using System.Collections.ObjectModel;
using System.Configuration;
using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace GeneraProperty.Model
{
    public class TypeModel
    {
        #region 通过键值对获取配置文件中的值
        /// <summary>  
        /// 从configSection中获取相应的键值对的值。  
        /// </summary>  
        private string GetStringByKey(string key) {

            // If the key is missing, AppSettings returns null and the ToString call throws
            // NullReferenceException.
            return ConfigurationManager.AppSettings[key].ToString();
        }
        #endregion

        #region 通过文件路径读取文件中的数据，传入xml文件路径得到数据

        public string GetStringByXml() {
            string str = "";
            try
            {
                using StreamReader streamReader = new StreamReader(GetStringByKey("XmlPath"));
                // Reads the whole file at once; any I/O error is rethrown unchanged by the catch
                // below.
                str = streamReader.ReadToEnd();
            }
            catch (System.Exception)
            {
                
                throw;
            }
            return str;        
        }
        #endregion

        #region 通过XMl文件得到被管理的数据对象
        public ObservableCollection<DataType> GetTreeList() {
            try
            {
                XmlReader xmlReader = XmlReader.Create(new StringReader(GetStringByXml()));
                var node = from p in //获取跟节点里面所有的节点
                            XDocument.Load(xmlReader).Descendants("Tree").Descendants("Node")
                       select new DataType
                       {
                           // Each Node needs both a type and a value attribute; a missing one
                           // makes Attribute return null and the Value access throw. For example,
                           // a Node with type "int" and value "x" becomes a DataType with Type
                           // "int" and Value "x".
                           Type = p.Attribute("type").Value,
                           Value = p.Attribute("value").Value
                       };
                if (node != null)
                {
                    ObservableCollection<DataType> otc = new ObservableCollection<DataType>();
                    //读取XML文件中的数据并封装到DataType对象中，并将此对象添加到List列表中。  
                    foreach (var item in node.ToList())
                    {
                        DataType dataType = new DataType() { Type = item.Type, Value = item.Value };
                        otc.Add(dataType);
                    }
                    return otc;
                }
            }
            catch (System.Exception)
            {
                throw;
            }
            return null;        
        }
        #endregion

    }
}
