/*
 * Keeps a static map from group key to a list of Permission objects, built from a dynamic
 * dictionary whose values are JSON arrays. GetAllpermissionDic copies every group and marks each
 * permission as selected exactly when its name appears in a comma-separated permission string.
 * SetUserPer flattens that result into a name-to-flag dictionary. InitPermissionListMap must run
 * first, otherwise both queries return empty dictionaries.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using TMS.Client.Models;

namespace TMS.Client.Utils
{
    class PermissionListUtil
    {
        static Dictionary<string, ObservableCollection<Permission>> Data;
        public static void InitPermissionListMap(dynamic o)
        {
            // Data is replaced before the null check, so a null argument clears any earlier map
            // instead of keeping it.
            Data = new Dictionary<string, ObservableCollection<Permission>>();
            if (o == null) return;
            // The argument must be a Dictionary<string, dynamic>; each value's text is parsed as a
            // JSON array and each element is parsed again as a Permission.
            foreach (KeyValuePair<string, dynamic> item in (Dictionary<string, dynamic>)o)
            {
                var arry = JsonConvert.DeserializeObject<ObservableCollection<dynamic>>(item.Value.ToString());
                var demo = new ObservableCollection<Permission>();
                foreach (var perm in arry)
                {
                    Permission per = JsonConvert.DeserializeObject<Permission>(perm.ToString());
                    demo.Add(per);
                }
                Data.Add(item.Key, demo);
            }
        }

        public static Dictionary<string, bool> SetUserPer(string permission)
        {
            Dictionary<string, bool> dic = new Dictionary<string, bool>();
            Dictionary<string, ObservableCollection<Permission>> data = GetAllpermissionDic(permission);
            if (data == null || data.Count == 0)
                return dic;
            foreach (KeyValuePair<string, ObservableCollection<Permission>> item in data)
            {
                ObservableCollection<Permission> demo = item.Value;
                foreach (Permission perm in demo)
                {
                    // Add throws if two groups hold the same permission name, or if a name is
                    // null.
                    dic.Add(perm.Name, perm.IsSelected);
                }
            }
            return dic;
        }

        public static Dictionary<string, ObservableCollection<Permission>> GetAllpermissionDic(string permission)
        {
            Dictionary<string, ObservableCollection<Permission>> dic = new Dictionary<string, ObservableCollection<Permission>>();
            if (Data == null)
                return dic;
            foreach (KeyValuePair<string, ObservableCollection<Permission>> item in Data)
            {
                ObservableCollection<Permission> demo = item.Value;
                if (demo == null || demo.Count == 0)
                {
                    dic.Add(item.Key, item.Value);
                    continue;
                }
                // Permissions are copied field by field so that setting IsSelected below never
                // changes the shared Data; null or empty groups are passed through as they are.
                ObservableCollection<Permission> demo_ = new ObservableCollection<Permission>();
                foreach (Permission item_ in demo)
                {
                    Permission p = new Permission();
                    p.IsSelected = item_.IsSelected;
                    p.Describe = item_.Describe;
                    p.Name = item_.Name;
                    demo_.Add(p);
                }
                dic.Add(item.Key, demo_);
            }

            // With no permission string, the copies keep the IsSelected values stored in Data.
            if (string.IsNullOrEmpty(permission))
                return dic;

            string[] perArr = permission.Split(',');
            foreach (KeyValuePair<string, ObservableCollection<Permission>> item in dic)
            {
                ObservableCollection<Permission> demo = item.Value;
                if (demo == null || demo.Count == 0)
                {
                    continue;
                }

                foreach (Permission per in demo)
                {

                    string name = per.Name;

                    if (string.IsNullOrEmpty(name))
                    {
                        per.IsSelected = false;
                        continue;
                    }
                    int match = 0;
                    // Matching is exact and case-sensitive with no trimming. For "a,c" a
                    // permission named "a" is selected and one named "b" is cleared, while "a, b"
                    // yields " b", which does not select "b".
                    foreach (string perm in perArr)
                    {
                        if (string.IsNullOrEmpty(perm))
                            continue;
                        if (name.Equals(perm))
                        {
                            match++;
                            per.IsSelected = true;
                        }
                    }
                    if (match == 0)
                        per.IsSelected = false;
                }
            }


            return dic;
        }



    }
}
