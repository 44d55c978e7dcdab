// Stand-in for the localization providers of Telerik UI for WinForms (not served by any registry):
// the provider bases that TMS.Core.Utility's My*LocalizationProvider classes override, and the string
// ids their switches name. An id's value is its own name, which the base provider also returns as text.
namespace Telerik.WinControls.Localization
{
    /// <summary>Base of the providers: the text shown for a string id.</summary>
    public class LocalizationProvider
    {
        public virtual string GetLocalizedString(string id)
        {
            // Every provider in this stub returns the id itself, so a text read from it is the
            // id's name. Telerik's providers return their English default texts instead, so a
            // check of shown text that passes here can differ against the real library.
            return id;
        }
    }
}

namespace Telerik.WinControls
{
    /// <summary>Ids of the message box texts.</summary>
    public static class RadMessageStringId
    {
        public const string ButtonYes = "ButtonYes";
        public const string ButtonNo = "ButtonNo";
        public const string ButtonOK = "ButtonOK";
        public const string ButtonCancel = "ButtonCancel";
        public const string ButtonAbort = "ButtonAbort";
        public const string ButtonIgnore = "ButtonIgnore";
        public const string ButtonRetry = "ButtonRetry";
    }

    /// <summary>Texts of the message box.</summary>
    public class RadMessageLocalizationProvider : Telerik.WinControls.Localization.LocalizationProvider
    {
    }
}

namespace Telerik.WinControls.UI
{
    /// <summary>Ids of the texts of the calendar.</summary>
    public static class CalendarStringId
    {
        public const string ClearButton = "ClearButton";
        public const string TodayButton = "TodayButton";
    }

    /// <summary>Texts of the calendar.</summary>
    public class CalendarLocalizationProvider : Telerik.WinControls.Localization.LocalizationProvider
    {
    }

    /// <summary>Ids of the texts of the print dialogs.</summary>
    public static class PrintDialogsStringId
    {
        public const string GridSettingsPrintHiddenColumns = "GridSettingsPrintHiddenColumns";
        public const string PreviewDialogNextPage = "PreviewDialogNextPage";
        public const string PreviewDialogPreviousPage = "PreviewDialogPreviousPage";
        public const string GanttSettingsPrintOrder = "GanttSettingsPrintOrder";
        public const string SettingDialogButtonPreview = "SettingDialogButtonPreview";
        public const string SettingDialogButtonTotalPages = "SettingDialogButtonTotalPages";
    }

    /// <summary>Texts of the print dialogs.</summary>
    public class PrintDialogsLocalizationProvider : Telerik.WinControls.Localization.LocalizationProvider
    {
    }

    /// <summary>Ids of the texts of the text box's context menu.</summary>
    public static class TextBoxStringId
    {
        public const string ContextMenuCopy = "ContextMenuCopy";
        public const string ContextMenuCut = "ContextMenuCut";
        public const string ContextMenuDelete = "ContextMenuDelete";
        public const string ContextMenuPaste = "ContextMenuPaste";
        public const string ContextMenuSelectAll = "ContextMenuSelectAll";
    }

    /// <summary>Texts of the text box's context menu.</summary>
    public class TextBoxControlLocalizationProvider : Telerik.WinControls.Localization.LocalizationProvider
    {
    }
}

namespace Telerik.WinControls.UI.Localization
{
    /// <summary>Ids of the texts of the grid.</summary>
    public static class RadGridStringId
    {
        public const string AddNewRowString = "AddNewRowString";
        public const string CopyMenuItem = "CopyMenuItem";
        public const string PasteMenuItem = "PasteMenuItem";
        public const string DeleteRowMenuItem = "DeleteRowMenuItem";
        public const string EditMenuItem = "EditMenuItem";
        public const string CutMenuItem = "CutMenuItem";
        public const string ClearValueMenuItem = "ClearValueMenuItem";
        public const string BestFitMenuItem = "BestFitMenuItem";
        public const string ClearSortingMenuItem = "ClearSortingMenuItem";
        public const string PagingPanelPagesLabel = "PagingPanelPagesLabel";
        public const string PagingPanelOfPagesLabel = "PagingPanelOfPagesLabel";
        public const string SortAscendingMenuItem = "SortAscendingMenuItem";
        public const string SortDescendingMenuItem = "SortDescendingMenuItem";
        public const string ColumnChooserMenuItem = "ColumnChooserMenuItem";
        public const string ColumnChooserFormCaption = "ColumnChooserFormCaption";
        public const string ColumnChooserFormMessage = "ColumnChooserFormMessage";
        public const string HideMenuItem = "HideMenuItem";
        public const string NoDataText = "NoDataText";
        public const string FilterCompositeNotOperator = "FilterCompositeNotOperator";
        public const string FilterFunctionsBetween = "FilterFunctionsBetween";
        public const string FilterFunctionContains = "FilterFunctionContains";
        public const string FilterFunctionsCustom = "FilterFunctionsCustom";
        public const string FilterFunctionDoesNotContain = "FilterFunctionDoesNotContain";
        public const string FilterFunctionDuringLast7days = "FilterFunctionDuringLast7days";
        public const string FilterFunctionEndsWith = "FilterFunctionEndsWith";
        public const string FilterFunctionEqualTo = "FilterFunctionEqualTo";
        public const string FilterFunctionGreaterThan = "FilterFunctionGreaterThan";
        public const string FilterFunctionGreaterThanOrEqualTo = "FilterFunctionGreaterThanOrEqualTo";
        public const string FilterFunctionIsEmpty = "FilterFunctionIsEmpty";
        public const string FilterFunctionIsNull = "FilterFunctionIsNull";
        public const string FilterFunctionLessThan = "FilterFunctionLessThan";
        public const string FilterFunctionLessThanOrEqualTo = "FilterFunctionLessThanOrEqualTo";
        public const string FilterFunctionNoFilter = "FilterFunctionNoFilter";
        public const string FilterFunctionNotBetween = "FilterFunctionNotBetween";
        public const string FilterFunctionNotEqualTo = "FilterFunctionNotEqualTo";
        public const string FilterFunctionNotIsEmpty = "FilterFunctionNotIsEmpty";
        public const string FilterFunctionNotIsNull = "FilterFunctionNotIsNull";
        public const string FilterFunctionSpecificDates = "FilterFunctionSpecificDates";
        public const string FilterFunctionStartsWith = "FilterFunctionStartsWith";
        public const string FilterFunctionToday = "FilterFunctionToday";
        public const string FilterFunctionYesterday = "FilterFunctionYesterday";
        public const string FilterLogicalOperatorAnd = "FilterLogicalOperatorAnd";
        public const string FilterLogicalOperatorOr = "FilterLogicalOperatorOr";
        public const string FilterMenuAvailableFilters = "FilterMenuAvailableFilters";
        public const string FilterMenuBlanks = "FilterMenuBlanks";
        public const string FilterMenuButtonCancel = "FilterMenuButtonCancel";
        public const string FilterMenuButtonOK = "FilterMenuButtonOK";
        public const string FilterMenuClearFilters = "FilterMenuClearFilters";
        public const string FilterMenuSearchBoxText = "FilterMenuSearchBoxText";
        public const string FilterMenuSelectionAll = "FilterMenuSelectionAll";
        public const string FilterMenuSelectionAllSearched = "FilterMenuSelectionAllSearched";
        public const string FilterMenuSelectionNotNull = "FilterMenuSelectionNotNull";
        public const string FilterMenuSelectionNull = "FilterMenuSelectionNull";
        public const string FilterOperatorBetween = "FilterOperatorBetween";
        public const string FilterOperatorContains = "FilterOperatorContains";
        public const string FilterOperatorCustom = "FilterOperatorCustom";
        public const string FilterOperatorDoesNotContain = "FilterOperatorDoesNotContain";
        public const string FilterOperatorEndsWith = "FilterOperatorEndsWith";
        public const string FilterOperatorEqualTo = "FilterOperatorEqualTo";
        public const string FilterOperatorGreaterThan = "FilterOperatorGreaterThan";
        public const string FilterOperatorGreaterThanOrEqualTo = "FilterOperatorGreaterThanOrEqualTo";
        public const string FilterOperatorIsContainedIn = "FilterOperatorIsContainedIn";
        public const string FilterOperatorIsEmpty = "FilterOperatorIsEmpty";
        public const string FilterOperatorIsLike = "FilterOperatorIsLike";
        public const string FilterOperatorIsNull = "FilterOperatorIsNull";
        public const string FilterOperatorLessThan = "FilterOperatorLessThan";
        public const string FilterOperatorLessThanOrEqualTo = "FilterOperatorLessThanOrEqualTo";
        public const string FilterOperatorNoFilter = "FilterOperatorNoFilter";
        public const string FilterOperatorNotBetween = "FilterOperatorNotBetween";
        public const string FilterOperatorNotEqualTo = "FilterOperatorNotEqualTo";
        public const string FilterOperatorNotIsContainedIn = "FilterOperatorNotIsContainedIn";
        public const string FilterOperatorNotIsEmpty = "FilterOperatorNotIsEmpty";
        public const string FilterOperatorNotIsLike = "FilterOperatorNotIsLike";
        public const string FilterOperatorNotIsNull = "FilterOperatorNotIsNull";
        public const string FilterOperatorStartsWith = "FilterOperatorStartsWith";
        public const string CompositeFilterFormInvalidFilter = "CompositeFilterFormInvalidFilter";
        public const string CompositeFilterFormErrorCaption = "CompositeFilterFormErrorCaption";
        public const string GroupingPanelDefaultMessage = "GroupingPanelDefaultMessage";
        public const string GroupingPanelHeader = "GroupingPanelHeader";
        public const string CustomFilterDialogBtnOk = "CustomFilterDialogBtnOk";
        public const string CustomFilterDialogBtnCancel = "CustomFilterDialogBtnCancel";
        public const string CustomFilterDialogCaption = "CustomFilterDialogCaption";
        public const string CustomFilterDialogRbAnd = "CustomFilterDialogRbAnd";
        public const string CustomFilterDialogRbOr = "CustomFilterDialogRbOr";
        public const string CustomFilterDialogCheckBoxNot = "CustomFilterDialogCheckBoxNot";
        public const string CustomFilterDialogLabel = "CustomFilterDialogLabel";
    }

    /// <summary>Texts of the grid.</summary>
    public class RadGridLocalizationProvider : Telerik.WinControls.Localization.LocalizationProvider
    {
    }

    /// <summary>Ids of the texts of the dock's context menu.</summary>
    public static class RadDockStringId
    {
        public const string ContextMenuCloseAll = "ContextMenuCloseAll";
        public const string ContextMenuCloseAllButThis = "ContextMenuCloseAllButThis";
        public const string ContextMenuClose = "ContextMenuClose";
        public const string ContextMenuNewHorizontalTabGroup = "ContextMenuNewHorizontalTabGroup";
        public const string ContextMenuNewVerticalTabGroup = "ContextMenuNewVerticalTabGroup";
        public const string ContextMenuMoveToNextTabGroup = "ContextMenuMoveToNextTabGroup";
        public const string ContextMenuMoveToPreviousTabGroup = "ContextMenuMoveToPreviousTabGroup";
    }

    /// <summary>Texts of the dock's context menu.</summary>
    public class RadDockLocalizationProvider : Telerik.WinControls.Localization.LocalizationProvider
    {
    }
}
