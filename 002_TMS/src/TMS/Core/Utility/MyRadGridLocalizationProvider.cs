/*
 * Translates the strings RadGridView shows in its context menus, paging panel, column chooser,
 * grouping panel, filter menus, filter operators and custom filter dialog into Chinese.
 * GetLocalizedString is the only override: each call looks its id up in one switch and returns
 * fixed text, and ids that are not listed get whatever the Telerik base provider returns. The
 * class keeps no fields, so calls can come in any order. Telerik reads these strings through the
 * provider assigned as the current RadGridLocalizationProvider.
 */
using Telerik.WinControls.UI.Localization;

namespace TMS.Core.Utility
{
    /// <summary>
    /// 汉化GridView控件的右键菜单字符及内容
    /// </summary>
    public class MyRadGridLocalizationProvider : RadGridLocalizationProvider
    {
        /// <summary>
        /// The id comes from the RadGridStringId constants, and string switches compare ordinally
        /// and case sensitively, so a case only fires on the exact constant value.
        /// </summary>
        public override string GetLocalizedString(string id)
        {
            switch (id)
            {
                case RadGridStringId.AddNewRowString:
                    return "点击这里添加新行";
               
                // These copy, paste, delete and cut captions match the ones in the text box
                // provider, so both controls use the same words for the same commands.
                case RadGridStringId.CopyMenuItem:
                    return "复制";
               
                case RadGridStringId.PasteMenuItem:
                    return "粘贴";
                
                case RadGridStringId.DeleteRowMenuItem:
                    return "删除";

                case RadGridStringId.EditMenuItem:
                    return "编辑";

                case RadGridStringId.CutMenuItem:
                    return "剪切";

                case RadGridStringId.ClearValueMenuItem:
                    return "清除内容";

                // Best fit, clear sorting, the two sort directions and hide column are the column
                // menu entries translated in this block.
                case RadGridStringId.BestFitMenuItem:
                    return "最适合列宽";

                case RadGridStringId.ClearSortingMenuItem:
                    return "清除排序";

                // The two paging panel labels are given the words for current page and total page
                // count.
                case RadGridStringId.PagingPanelPagesLabel:
                    return "当前页";

                case RadGridStringId.PagingPanelOfPagesLabel:
                    return "总页数";

                case RadGridStringId.SortAscendingMenuItem:
                    return "列升序排序";

                case RadGridStringId.SortDescendingMenuItem:
                    return "列降序排序";

                // The column chooser menu item and the chooser window's caption share one text, so
                // the menu entry and the window title read the same.
                case RadGridStringId.ColumnChooserMenuItem:
                    return "列选择器";

                case RadGridStringId.ColumnChooserFormCaption:
                    return "列选择器";

                case RadGridStringId.ColumnChooserFormMessage:
                    // The \r\n splits the instruction into two lines: dragging a header from the
                    // grid to here hides the column, and dragging it back shows the column.
                    return "从表格拖拽列头到这里来隐藏列内容，\r\n从这里拖拽列头到表格显示列内容";

                case RadGridStringId.HideMenuItem:
                    return "隐藏列";

                case RadGridStringId.NoDataText:
                    return "没有符合的数据！";

                //第二部分
                case RadGridStringId.FilterCompositeNotOperator:
                    return "过滤器组合";

                // FilterFunction ids and the FilterOperator ids further down cover the same
                // conditions, and most of these pairs share their Chinese text.
                case RadGridStringId.FilterFunctionsBetween:
                    return "介于";

                case RadGridStringId.FilterFunctionContains:
                    return "包含";

                case RadGridStringId.FilterFunctionsCustom:
                    return "自定义";

                case RadGridStringId.FilterFunctionDoesNotContain:
                    return "不包含";

                case RadGridStringId.FilterFunctionDuringLast7days:
                    return "过去7天";

                case RadGridStringId.FilterFunctionEndsWith:
                    return "结尾是";

                case RadGridStringId.FilterFunctionEqualTo:
                    return "等于";

                case RadGridStringId.FilterFunctionGreaterThan:
                    return "大于";

                case RadGridStringId.FilterFunctionGreaterThanOrEqualTo:
                    return "大于等于";

                // Empty and null conditions get different words, blank for an empty value and
                // empty for null, so the two filters can be told apart.
                case RadGridStringId.FilterFunctionIsEmpty:
                    return "空白";

                case RadGridStringId.FilterFunctionIsNull:
                    return "空";

                case RadGridStringId.FilterFunctionLessThan:
                    return "小于";

                case RadGridStringId.FilterFunctionLessThanOrEqualTo:
                    return "小于等于";

                case RadGridStringId.FilterFunctionNoFilter:
                    return "没有筛选";

                case RadGridStringId.FilterFunctionNotBetween:
                    return "不介于";

                case RadGridStringId.FilterFunctionNotEqualTo:
                    return "不等于";

                case RadGridStringId.FilterFunctionNotIsEmpty:
                    return "不是空白";

                case RadGridStringId.FilterFunctionNotIsNull:
                    return "不是空";

                // Specific dates, today and yesterday, like the past seven days case above, are
                // the date filter choices.
                case RadGridStringId.FilterFunctionSpecificDates:
                    return "选择日期";

                case RadGridStringId.FilterFunctionStartsWith:
                    return "开头是";

                case RadGridStringId.FilterFunctionToday:
                    return "今天";

                case RadGridStringId.FilterFunctionYesterday:
                    return "昨天";

                // These are the And and Or connectives for combining conditions, and the custom
                // filter dialog's radio buttons below use the same two words.
                case RadGridStringId.FilterLogicalOperatorAnd:
                    return "并且";

                case RadGridStringId.FilterLogicalOperatorOr:
                    return "或者";

                case RadGridStringId.FilterMenuAvailableFilters:
                    return "可用的过滤器";

                // FilterMenuBlanks and FilterMenuSelectionNull reuse the blank and empty words
                // from the filter function cases, which keeps one meaning per word across the
                // filter menu.
                case RadGridStringId.FilterMenuBlanks:
                    return "空白";

                // The filter menu's OK and Cancel buttons share their text with the custom filter
                // dialog's buttons further down.
                case RadGridStringId.FilterMenuButtonCancel:
                    return "取消";

                case RadGridStringId.FilterMenuButtonOK:
                    return "确定";

                case RadGridStringId.FilterMenuClearFilters:
                    return "清除筛选条件";

                case RadGridStringId.FilterMenuSearchBoxText:
                    return "查询条件";

                case RadGridStringId.FilterMenuSelectionAll:
                    return "全部";

                case RadGridStringId.FilterMenuSelectionAllSearched:
                    return "查找全部";

                case RadGridStringId.FilterMenuSelectionNotNull:
                    return "不是空";

                case RadGridStringId.FilterMenuSelectionNull:
                    return "空";

                case RadGridStringId.FilterOperatorBetween:
                    return "between operator";

                case RadGridStringId.FilterOperatorContains:
                    return "包含";

                case RadGridStringId.FilterOperatorCustom:
                    return "自定义";

                case RadGridStringId.FilterOperatorDoesNotContain:
                    return "不包含";

                case RadGridStringId.FilterOperatorEndsWith:
                    return "结尾是";

                case RadGridStringId.FilterOperatorEqualTo:
                    return "等于";

                case RadGridStringId.FilterOperatorGreaterThan:
                    return "大于";

                case RadGridStringId.FilterOperatorGreaterThanOrEqualTo:
                    return "大于等于";

                case RadGridStringId.FilterOperatorIsContainedIn:
                    return "FilterOperatorIsContainedIn";

                case RadGridStringId.FilterOperatorIsEmpty:
                    return "空白";

                case RadGridStringId.FilterOperatorIsLike:
                    return "FilterOperatorIsLike";

                case RadGridStringId.FilterOperatorIsNull:
                    return "空";

                case RadGridStringId.FilterOperatorLessThan:
                    return "小于";

                case RadGridStringId.FilterOperatorLessThanOrEqualTo:
                    return "小于等于";

                case RadGridStringId.FilterOperatorNoFilter:
                    return "无筛选";

                case RadGridStringId.FilterOperatorNotBetween:
                    return "不介于";

                case RadGridStringId.FilterOperatorNotEqualTo:
                    return "不等于";

                case RadGridStringId.FilterOperatorNotIsContainedIn:
                    return "FilterOperatorNotIsContainedIn";

                case RadGridStringId.FilterOperatorNotIsEmpty:
                    return "非空白";

                case RadGridStringId.FilterOperatorNotIsLike:
                    return "FilterOperatorNotIsLike";

                case RadGridStringId.FilterOperatorNotIsNull:
                    return "FilterOperatorNotIsNull";

                case RadGridStringId.FilterOperatorStartsWith:
                    return "开头是";

                // These are the error caption and message for an invalid composite filter.
                case RadGridStringId.CompositeFilterFormInvalidFilter:
                    return "过滤器条件无效";

                case RadGridStringId.CompositeFilterFormErrorCaption:
                    return "过滤器错误";

                // This is the grouping panel's drag-a-column-here prompt, followed by its header
                // text.
                case RadGridStringId.GroupingPanelDefaultMessage:
                    return "拖拽指定列到这里来分组";

                case RadGridStringId.GroupingPanelHeader:
                    return "分组依据";

                case RadGridStringId.CustomFilterDialogBtnOk:
                    return "确定";

                case RadGridStringId.CustomFilterDialogBtnCancel:
                    return "取消";

                // The custom filter dialog's caption, its And and Or choices, the Not check box
                // and the row filter label are set here, while its OK and Cancel buttons are set
                // just above.
                case RadGridStringId.CustomFilterDialogCaption:
                    return "过滤条件对话框";

                case RadGridStringId.CustomFilterDialogRbAnd:
                    return "并且";

                case RadGridStringId.CustomFilterDialogRbOr:
                    return "或者";

                case RadGridStringId.CustomFilterDialogCheckBoxNot:
                    return "非";

                case RadGridStringId.CustomFilterDialogLabel:
                    return "行过滤条件";

                // Every id without a case here, and a null id, gets the base provider's text, so
                // translating another grid string means adding a case to this switch.
                default:
                    return base.GetLocalizedString(id);
            }
        }
    }
}
