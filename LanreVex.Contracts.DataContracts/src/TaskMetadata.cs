using System;

namespace LanreVex.Contracts.DataContracts {
    /// <summary>
    /// One classification metadata field shown on a task or document, with its value kept as a
    /// string whatever the Type.
    /// </summary>
    public class TaskMetadata {
        public int MetadataId { get; set; } // ClassificationMeta.Meta_QId for local implementation and WebMeta.WMeta_Id for cloud implementation	
        public String OutputName { get; set; } // RepClassificationMeta.Name
        public bool Obligatory { get; set; } // RepClassificationMeta.Obligatory
        public String Message { get; set; } // RepClassificationMeta.Message
        /// <summary>
        /// Stored as text for every metadata type, so numbers, dates and checkbox answers must be
        /// parsed by the caller.
        /// </summary>
        public string Value { get; set; } // DefaultValue
        public String Display { get; set; } // Display
        public String Type { get; set; } // Metadata type: word		Word, numberic		Number, checkasAsk		CheckBoxYesNo, listas fill		List, dateas fill		Date, text		Note, xmlas fill		Xml

        public string Setter { get; set; } // metadata identifier	      for metadata generation
        public int ClassificationMetaQId { get; set; } // RepClassificationMeta.RepClassificationMeta_QId

    }
}
