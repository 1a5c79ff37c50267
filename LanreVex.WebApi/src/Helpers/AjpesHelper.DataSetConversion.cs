/*
 * Turns the XElement nodes of a service-reference ArrayOfXElement into a DataSet. The nodes are
 * wrapped in one Root element, serialized to text and read back with DataSet.ReadXml, which infers
 * the tables.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace LanreVex.WebApi.Helpers
{
    public static class AjpesHelper
    {
        public static DataSet ConvertToDataSet(CompRegServiceReference.ArrayOfXElement arrayOfXElement)
        {
            if (arrayOfXElement?.Nodes == null || !arrayOfXElement.Nodes.Any())
                return new DataSet();

            try
            {
                // ReadXml needs a single root element, so the sibling nodes are wrapped first.
                XElement ulrXml = new XElement("Root", arrayOfXElement.Nodes);

                DataSet dataSet = new DataSet();
                using (StringReader reader = new StringReader(ulrXml.ToString()))
                {
                    dataSet.ReadXml(reader);
                }

                return dataSet;
            }
            catch
            {
                // Return an empty dataset if the conversion fails
                return new DataSet();
            }
        }
    }
}
