/*
 * Serializable holder of an account, its password text and two flags, all defaulting to null or
 * false.
 */
using System;

namespace TMS.Client.Models.Settings
{
    [Serializable]
    public class LoginSettingModel
    {
        public string Account { get; set; }

        public string Password { get; set; }

        public bool IsRememberPassword { get; set; }

        public bool IsAutoLogin { get; set; }
    }
}
