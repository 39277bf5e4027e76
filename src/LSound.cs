/*
 * Wraps IMSoundForm for callers. Constructing it loads and aligns all files, then starts the
 * background load of the remaining data. Play, Stop, Seek, GetCurrentPosition and TailPos pass
 * straight through. A 10 ms timer runs from construction and calls the one handler SetTickEvent
 * installs, and a copy of the enable flags lets SingerUpdate() reapply them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MBChorus
{
    public class LSound : Form
    {
        /// <summary>
        /// 再生ファイル
        /// </summary>
        string[] FileNames;

        /// <summary>
        /// DirectX初期化＆再生ウィンドウ
        /// </summary>
        IMSoundForm IMSound;

        /// <summary>
        /// DirectXタイマー
        /// </summary>
        Timer SoundTimer;

        /// <summary>
        /// ミュートフラグ
        /// </summary>
        bool[] SingerEnable;

        /// <summary>
        /// 定位分離有無
        /// </summary>
        public bool Apart
        {
            get
            {
                // Reads false while no IMSoundForm exists, and setting it then has no effect.
                return ((IMSound != null) && (IMSound.Apart));
            }
            set
            {
                if (IMSound != null)
                {
                    IMSound.Apart = value;
                }
            }
        }

        /// <summary>
        /// 最終サンプル位置
        /// </summary>
        public int TailPos
        {
            get
            {
                return IMSound.TailPos;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="filenames">再生ファイルリスト</param>
        public LSound(string[] filenames)
        {
            FileNames = filenames;
            IMSound = new IMSoundForm(FileNames);
            // One flag per file, all false at first, so no singer counts as enabled until
            // SingerUpdate receives flags.
            SingerEnable = new bool[filenames.Length];

            SoundTimer = new Timer();
            // Ticks every 10 ms from construction, even before any handler is attached.
            SoundTimer.Interval = 10;
            SoundTimer.Start();

            // Started only after IMSoundForm's constructor has loaded the initial part of every
            // file.
            IMSound.StartBackgroundWavRead();
        }


        /// <summary>
        /// オブジェクトの破棄
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (IMSound != null)
                {
                    // IMSoundForm's Dispose waits for the background load to stop before releasing
                    // its buffers.
                    IMSound.Dispose();
                }
                if (SoundTimer != null)
                {
                    SoundTimer.Stop();
                    SoundTimer.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 再生開始
        /// </summary>
        public void Play()
        {
            IMSound.Play();
        }

        /// <summary>
        /// 停止
        /// </summary>
        public void Stop()
        {
            IMSound.Stop();
        }

        /// <summary>
        /// 指定タイムカウントに移動
        /// </summary>
        /// <param name="count">指定位置</param>
        public void Seek(int count)
        {
            IMSound.Seek(count);
        }

        /// <summary>
        /// 現在のタイムカウント
        /// </summary>
        /// <returns>現在値</returns>
        public int GetCurrentPosition()
        {
            return IMSound.GetCurrentPosition();
        }

        /// <summary>
        /// The handler this instance's timer calls, unhooked when SetTickEvent replaces it.
        /// </summary>
        EventHandler lasthandle;

        /// <summary>
        /// イベントリスナ登録＆変更
        /// </summary>
        /// <param name="eh">イベント</param>
        public void SetTickEvent(EventHandler eh)
        {
            if (lasthandle != null)
            {
                // Removing the previous handler keeps at most one handler attached through this
                // method.
                SoundTimer.Tick -= lasthandle;
            }
            SoundTimer.Tick += eh;
            lasthandle = eh;
        }

        /// <summary>
        /// ミュート状態再適用
        /// </summary>
        public void SingerUpdate()
        {
            SingerUpdate(SingerEnable);
        }
        public void SingerUpdate(bool[] singerenable)
        {
            // Copies into the stored array, so later changes to the caller's array have no effect.
            // An array longer than the file count makes CopyTo throw, and a shorter one leaves the
            // remaining flags unchanged.
            singerenable.CopyTo(SingerEnable, 0);
            if (IMSound != null)
                IMSound.SingerUpdate(SingerEnable);
        }
    }
}
