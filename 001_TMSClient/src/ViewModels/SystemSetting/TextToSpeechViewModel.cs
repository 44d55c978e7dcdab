/*
 * Voice settings screen. It loads a SpeechSettingModel through SerializeUtils and lists the
 * enabled voices installed for the machine's UI culture. Listen speaks TestListenText with the
 * model's Speed and Voice at full volume, so a setting can be heard before it is kept. Save
 * persists the settings through SerializeUtils.Save.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using TMS.Client.Models.Settings;
using TMS.Client.Utils;
using System.Speech.Synthesis;
using System.Globalization;

namespace TMS.Client.ViewModels.SystemSetting
{
    public class TextToSpeechViewModel : NotificationObject
    {
        /// <summary>
        /// 保存
        /// </summary>
       public DelegateCommand SaveCommand { get; private set; }
        /// <summary>
        /// 测试聆听
        /// </summary>
        public DelegateCommand ListenCommand { get; private set; }

        /// <summary>
        /// One synthesizer serves both the voice list and Listen.
        /// </summary>
        SpeechSynthesizer speak = new SpeechSynthesizer();

        public TextToSpeechViewModel()
        {
            SaveCommand = new DelegateCommand(Save);
            ListenCommand = new DelegateCommand(Listen);
            SpeechSettingModel = SerializeUtils.Get<SpeechSettingModel>();
            TestListenText = Language.Get("Lang.SpeechTestContent");
        }

        /// <summary>
        /// 语言列表
        /// </summary>
        public string[] VoiceList
        {
            get
            {
                // Only voices for the installed UI culture are returned, and disabled voices are
                // skipped below.
                var allSoundPerson = speak.GetInstalledVoices(CultureInfo.InstalledUICulture);
                List<string> personList = new List<string>();
                foreach (InstalledVoice person in allSoundPerson)
                {
                    if (person.Enabled == true)
                    {
                        personList.Add(person.VoiceInfo.Name);
                    }
                }
                return personList.ToArray();
            }
        }
        /// <summary>
        /// 语音设置
        /// </summary>
        private SpeechSettingModel _speechSettingModel;

        public SpeechSettingModel SpeechSettingModel
        {
            get { return _speechSettingModel; }
            set { _speechSettingModel = value; RaisePropertyChanged("SpeechSettingModel"); }
        }

        /// <summary>
        /// 测试合成文字
        /// </summary>
        private string _testListenText;

        public string TestListenText
        {
            get { return _testListenText; }
            set { _testListenText = value; RaisePropertyChanged("TestListenText"); }
        }
        public void Save()
        {
            try
            {
                SerializeUtils.Save<SpeechSettingModel>();
                MessageBox.Show(Language.Get("Lang.SaveSuccess"));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public void Listen()
        {
            try
            {
                // SpeechSynthesizer accepts Rate only in -10..10 and Volume in 0..100. A Speed
                // outside that range, a null SpeechSettingModel, or a Voice that SelectVoice
                // cannot find throws and is shown by the catch.
                speak.Rate = SpeechSettingModel.Speed;
                speak.Volume = 100;
                speak.SelectVoice(SpeechSettingModel.Voice);
                // Speak is synchronous, so the screen waits until the test sentence finishes.
                speak.Speak(TestListenText);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
