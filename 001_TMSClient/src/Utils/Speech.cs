/*
 * Speaks text aloud through System.Speech. One shared synthesizer is created on first use, with
 * its rate and voice taken from the persisted speech settings and its volume fixed at 100.
 */
using System;
using System.Speech.Synthesis;
using TMS.Client.Models.Settings;

namespace TMS.Client.Utils
{
    public class Speech
    {
        static SpeechSynthesizer speak;

        /// <summary>
        /// 设置模型
        /// </summary>
        public static SpeechSettingModel Setting { get => SerializeUtils.Get<SpeechSettingModel>(); }
        /// <summary>
        /// 初始化
        /// </summary>
        static void Init()
        {
            speak = new SpeechSynthesizer();
            //语速
            speak.Rate = Setting.Speed;
            //音量
            speak.Volume = 100;
            //读音
            try
            {
                // If the configured voice cannot be selected, the error is ignored and the default
                // voice stays in use.
                speak.SelectVoice(Setting.Voice);
            }
            catch { }
        }

        //播放(异步/线程不卡界面)

        /// <summary>
        /// 读取信息
        /// </summary>
        /// <param name="message"></param>
        public static void SpeakAsync(string message)
        {
            if (speak == null) Init();
            try
            {
                speak.SpeakAsync(message);
            }
            catch (Exception)
            {
            }
        }
    }
}
