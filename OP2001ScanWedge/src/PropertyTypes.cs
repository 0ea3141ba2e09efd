/*
 * The kinds of configuration entry. PropItemType describes a scanner parameter (PropertyStavka)
 * and PropertyGridItemType a logging-service setting (PropertyGridStavka); the configuration
 * dialogs choose each row's editor from it. Both are saved by name in the XML files.
 */
namespace OP2001ScanWedge
{
    public enum PropItemType
    {
        StringItem,
        IntItem,
        Boolean,
        EnabledDisabled,
        NumericRange,
        /// <summary>Drop-down whose device value is the zero-based index of the choice.</summary>
        ComboBox,
        /// <summary>Drop-down whose device value is the one-based index of the choice.</summary>
        ComboBox_1,
        WindowFinderComboLiveOptions
    }

    public enum PropertyGridItemType
    {
        StringItem,
        IntItem,
        Boolean,
        ComboBox,
        PasswordItem,
        DirSelector,
        TextEditorDialog,
        WindowFinder,
        WindowFinderComboLiveOptions
    }
}
