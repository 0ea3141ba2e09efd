using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Drawing.Design;
using System.ComponentModel;
using System.Web.Script.Serialization;

namespace OP2001ScanWedge
{
    /// <summary>
    /// Trieda pre zoznam vlastností používateľa prehliadanú prostredníctvom PropertyGrid
    /// </summary>
    [Serializable]
    public class PropertyGridStavka
    {
        [XmlAttribute]
        public string key = "";
        private String _valueData = "";
        [XmlAttribute]
        public string Description = "";
        [XmlAttribute]
        public PropertyGridItemType PropertyItemType = PropertyGridItemType.StringItem;
        [XmlAttribute]
        public string DropDownMemberValues = "";
        [XmlAttribute]
        public bool readOnlyFlag = false;
        [XmlIgnore]
        private bool valueDataBool = false;
        /// <summary>
        /// Prázdny konštruktor
        /// </summary>
        public PropertyGridStavka()
        {
        }
        /// <summary>
        /// konstruktor iba s kľúčom a údajmi
        /// </summary>
        /// <param name="pkey"></param>
        /// <param name="pData"></param>
        public PropertyGridStavka(string pkey, string pData, string pdescription)
        {
            key = pkey;
            valueData = pData;
            Description = pdescription;
        }
        /// <summary>
        /// konstruktor kľúčom, údajmi a typom property
        /// </summary>
        /// <param name="pkey"></param>
        /// <param name="pData"></param>
        /// <param name="pdescription"></param>
        /// <param name="pPropertyItemType"></param>
        public PropertyGridStavka(string pkey, string pData, string pdescription, PropertyGridItemType pPropertyItemType)
        {
            key = pkey;
            valueData = pData;
            Description = pdescription;
            PropertyItemType = pPropertyItemType;
        }
        /// <summary>
        /// konstruktor kľúčom, údajmi, typom a prvkami DropDownList
        /// </summary>
        /// <param name="pkey"></param>
        /// <param name="pData"></param>
        /// <param name="pdescription"></param>
        /// <param name="pPropertyItemType"></param>
        /// <param name="strDropDown"></param>
        public PropertyGridStavka(string pkey, string pData, string pdescription, PropertyGridItemType pPropertyItemType, string strDropDown)
        {
            key = pkey;
            valueData = pData;
            Description = pdescription;
            PropertyItemType = pPropertyItemType;
            DropDownMemberValues = strDropDown;
        }



        [System.Xml.Serialization.XmlAttributeAttribute(
            AttributeName = "Value"
            )]
        public string valueData
        {
            get { return _valueData; }
            set
            {
                _valueData = value;
                if (_valueData != null && PropertyItemType == PropertyGridItemType.Boolean)
                {
                    if (!Boolean.TryParse(_valueData, out valueDataBool))
                    {
                    }
                }
            }
        }
    }
}
