/*
 * Turns a list of XML nodes from the company register service into a DataSet. It wraps the nodes
 * under one root element and lets ReadXml infer tables and columns.
 */
using System.Data;
using System.Xml.Linq;
using CompRegServiceReference;

namespace LanreVex.WebApi.Helpers;

public static class AjpesHelper
{
    public static DataSet ConvertToDataSet(ArrayOfXElement arrayOfXElement)
    {
        if (arrayOfXElement == null || arrayOfXElement.Nodes == null || !arrayOfXElement.Nodes.Any())
        {
            return new DataSet();
        }

        try
        {
            var rootElement = new XElement("Root", arrayOfXElement.Nodes);
            var dataSet = new DataSet();

            using (var reader = new StringReader(rootElement.ToString()))
            {
                dataSet.ReadXml(reader, XmlReadMode.Auto);
            }

            return dataSet;
        }
        catch
        {
            // Null input, empty input and any parse or inference error all give an empty DataSet,
            // so a caller cannot tell them apart.
            return new DataSet();
        }
    }
}
