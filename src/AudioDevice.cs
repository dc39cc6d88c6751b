using System;
using NAudio.CoreAudioApi;

namespace WMIHookMenu
{
    /// <summary>
    /// 預設音訊裝置的音量與靜音, Volume 與 Microphone 只差在哪一個裝置
    /// </summary>
    public abstract class AudioDevice
    {
        private MMDevice device;

        /// <summary>
        /// Takes the default device of dataFlow; throws when there is none
        /// </summary>
        /// <param name="dataFlow">Render 播放, Capture 錄音</param>
        protected AudioDevice(DataFlow dataFlow)
        {
            this.device = new MMDeviceEnumerator().GetDefaultAudioEndpoint(dataFlow, Role.Multimedia);
        }

        /// <summary>
        /// 取得音量
        /// </summary>
        /// <returns>0 ~ 100</returns>
        public int GetVolumeValue()
        {
            return (int)Math.Round(this.device.AudioEndpointVolume.MasterVolumeLevelScalar * 100);
        }

        /// <summary>
        /// 設定音量
        /// </summary>
        /// <param name="value">0 ~ 100</param>
        public void SetVolumeValue(int value)
        {
            this.device.AudioEndpointVolume.MasterVolumeLevelScalar = value / 100.0f;
        }

        /// <summary>
        /// 取得靜音狀態
        /// </summary>
        /// <returns>True 靜音</returns>
        public Boolean GetMuteState()
        {
            return this.device.AudioEndpointVolume.Mute;
        }

        /// <summary>
        /// 設定靜音
        /// </summary>
        /// <param name="mute">True 靜音</param>
        public void SetMuteState(Boolean mute)
        {
            this.device.AudioEndpointVolume.Mute = mute;
        }
    }

    /// <summary>
    /// 預設播放裝置
    /// </summary>
    public class Volume : AudioDevice
    {
        public Volume() : base(DataFlow.Render)
        {
        }
    }

    /// <summary>
    /// 預設錄音裝置
    /// </summary>
    public class Microphone : AudioDevice
    {
        public Microphone() : base(DataFlow.Capture)
        {
        }
    }
}
