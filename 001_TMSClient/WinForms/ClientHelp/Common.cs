/*
 * Reads data dictionary entries from the web API and fills Telerik drop-down lists with them.
 * InitDropDownListState asks GetDictionaryDataItem for the entries of the logged-in user's
 * company, so Program.LoginUser must be set before it is called.
 */
using System.Collections.Generic;
using Telerik.WinControls.UI;
using TMS.Core.DataService;
using TMS.Core.Utility;

namespace TMS.Client.ClientHelp
{
    /// <summary>
    /// 客户端公共方法：数据字典
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// 获取数据字典子项（服务器 SystemManage/GetDictionaryData；dictType "1" 为子项），请求失败时返回 null
        /// </summary>
        public static IList<Sys_Dictionary> GetDictionaryDataItem(string dictCode, string owner, string dictType)
        {
            string errMsg = "";
            string url = string.Format("{0}SystemManage/GetDictionaryData?DicCode={1}&Owner={2}&DictType={3}",
                Program.WebApiUrl, dictCode, owner, dictType);
            // The filters go in the query string and the body is empty; any non-empty errMsg
            // counts as failure.
            string webApiJson = WebApiMethod.RequestJsonPostMethod(url, "", out errMsg);
            if (errMsg != "")
            {
                Program.log.Error("获取数据字典[" + dictCode + "]失败：" + errMsg);
                // Null, not an empty list, marks a failed request, so callers have to check for
                // it.
                return null;
            }
            return JsonUtils.DeserializeJsonToList<Sys_Dictionary>(webApiJson);
        }

        /// <summary>
        /// 用登录用户所属公司的数据字典子项填充下拉框（显示 ItemName，值为 ItemCode），isAll 为 true 时首项为“全部”
        /// </summary>
        public static void InitDropDownListState(string dictCode, RadDropDownList dropDownList, bool isAll)
        {
            dropDownList.Items.Clear();
            if (isAll)
            {
                // The 全部 item has an empty value.
                dropDownList.Items.Add(new RadListDataItem("全部", ""));
            }
            IList<Sys_Dictionary> items = GetDictionaryDataItem(dictCode, Program.LoginUser.Owner, "1");
            if (items != null)
            {
                foreach (Sys_Dictionary item in items)
                {
                    dropDownList.Items.Add(new RadListDataItem(item.ItemName, item.ItemCode));
                }
            }
            // Selects the first item when there is one: 全部 if it was added, otherwise the first
            // entry; with no entries and isAll false the list stays empty and has no selection.
            if (dropDownList.Items.Count > 0)
            {
                dropDownList.SelectedIndex = 0;
            }
        }
    }
}
