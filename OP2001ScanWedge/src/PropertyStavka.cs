/*
 * Describes one configurable parameter: a key, a number, a description and an item type. Its value
 * is kept either as text or as an integer, with optional range bounds and a list of drop-down
 * choices. The constructor overloads fill the fields for each kind of item. Public fields and
 * properties let XmlSerializer save and restore it, with key, ParamNumber, Description and
 * PropertyItemType written as attributes.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace OP2001ScanWedge
{
    [Serializable()]
    public class PropertyStavka
    {
        [XmlAttribute]
        public String key = "";
        [XmlAttribute]
        public int ParamNumber;
        private String _stringValue = "";
        private int _CurrentValue;
        private int _LowRange = 0;
        private int _HiRange = 0;
        [XmlAttribute]
        public String Description = "";
        [XmlAttribute]
        public PropItemType PropertyItemType = PropItemType.StringItem;
        public String DropDownMemberValues = "";
        public int valueDataInt = 0;
        public bool readOnlyFlag = false;

        /// <summary>
        /// XmlSerializer needs this constructor to create instances before it sets their members.
        /// </summary>
        public PropertyStavka()
        {
        }


        public PropertyStavka(String pkey, int pData, String pdescription,
                              PropItemType pPropertyItemType, String DefaultValue)
        {
            key = pkey;
            ParamNumber = pData;
            Description = pdescription;
            PropertyItemType = pPropertyItemType;
            // A string default goes to StringValue, and valueDataInt stays 0.
            _stringValue = DefaultValue;
        }
        public PropertyStavka(String pkey, int pData, String pdescription,
                              PropItemType pPropertyItemType, int DefaultValue)
        {
            key = pkey;
            ParamNumber = pData;
            Description = pdescription;
            PropertyItemType = pPropertyItemType;
            valueDataInt = DefaultValue;
        }
        public PropertyStavka(String pkey, int pData, String pdescription,
                              PropItemType pPropertyItemType, int DefaultValue,
                              String ValidValues)
        {
            key = pkey;
            ParamNumber = pData;
            Description = pdescription;
            PropertyItemType = pPropertyItemType;
            // ComboBox_1 items store one less than the given default, so 3 becomes 2 in
            // valueDataInt; other types keep it unchanged.
            if (PropertyItemType == PropItemType.ComboBox_1)
            {
                valueDataInt = DefaultValue - 1;
            }
            else
            {
                valueDataInt = DefaultValue;
            }
            DropDownMemberValues = ValidValues;
        }
        public PropertyStavka(String pkey, int pData, String pdescription,
                              PropItemType pPropertyItemType,
                              int LowRange, int HiRange, int DefaultValue)
        {
            key = pkey;
            ParamNumber = pData;
            Description = pdescription;
            PropertyItemType = pPropertyItemType;
            // The bounds and the default are stored as given, without being compared.
            _LowRange = LowRange;
            _HiRange = HiRange;
            valueDataInt = DefaultValue;
        }

        public int LowRange
        {
            get { return _LowRange; }
            set { _LowRange = value; }
        }
        public int HiRange
        {
            get { return _HiRange; }
            set { _HiRange = value; }
        }
        public String StringValue
        {
            get { return _stringValue; }
            set { _stringValue = value; }
        }
        /// <summary>
        /// This value is separate from valueDataInt, and no constructor sets it, so it starts at 0.
        /// </summary>
        public int CurrentValue
        {
            get { return _CurrentValue; }
            set { _CurrentValue = value; }
        }

    }
}
