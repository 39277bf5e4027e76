/*
 * Plays several PCM WAV files in lockstep through DirectSound, one secondary buffer per file, the
 * last buffer being the empty-data track. MDSInitialize reads each file's RIFF header and fills
 * only the first part of each buffer. It then measures leading silence with FindTop and turns it
 * into per-buffer byte offsets that Seek and GetCurrentPosition apply. StartBackgroundWavRead
 * fills the rest of every buffer on a BackgroundWorker, using the AsyncRead object as both lock
 * and busy flag. Dispose waits on that flag before releasing buffers, device and streams.
 * SingerUpdate sets volume and pan for each enabled track.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

using Microsoft.DirectX.DirectSound;


namespace MBChorus
{
    /// <summary>
    /// DirectX再生用フォーム
    /// </summary>
    public class IMSoundForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Divisor for the initial fill: CreateSBufReadWav writes the first sixth of the data right
        /// away, within its minimum and maximum, and leaves the rest for the background read.
        /// </summary>
        const int FirstReadWavUnit = 6; // 分割読み込み用の分割数(先頭1/6を先に読み込む)

        /// <summary>
        /// DirectXデバイス
        /// </summary>
        Device mdsDevice;

        /// <summary>
        /// バッファ設定
        /// </summary>
        BufferDescription[] mdsDescs;

        /// <summary>
        /// 再生バッファ
        ///       mdsSBufs[NBuf - 1]は空データ用
        /// </summary>
        SecondaryBuffer[] mdsSBufs;

        /// <summary>
        /// WAVEファイルストリーム
        /// </summary>
        FileStream[] mdsFStreams;

        /// <summary>
        /// 各バッファ残りデータ書き込み開始位置(byte)
        /// </summary>
        int[] mdsWritePos;

        /// <summary>
        /// 先頭バイト位置補正用
        /// </summary>
        int[] Offset;

        /// <summary>
        /// 補正用バッファ数
        /// </summary>
        int NBuf;

        /// <summary>
        /// バックグラウンドロードワーカー
        /// </summary>
        BackgroundWorker WavReadBackgroundWorker;

        /// <summary>
        /// バックグラウンドロード状態
        /// </summary>
        AsyncRead AsyncReading;

        /// <summary>
        /// ハードウェアミキシング有無
        /// </summary>
        bool UseHardwareMix = true;

        /// <summary>
        /// 定位分離有無
        /// </summary>
        public bool Apart = true;

        /// <summary>
        /// 最終サンプルバイト位置
        /// </summary>
        public int TailPos;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="filenames">再生ファイルリスト</param>
        public IMSoundForm(string[] filenames)
        {
            // AsyncRead begins with Reading set true, but Dispose only checks it once a worker
            // exists, and StartBackgroundWavRead sets it again anyway.
            AsyncReading = new AsyncRead();
            MDSInitialize(filenames);
        }


        /// <summary>
        /// オブジェクトの破棄
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (WavReadBackgroundWorker != null)
                {
                    // ReadRestWavAll checks for cancellation only between files, so this wait can
                    // last until the current file is written. Reading is cleared at the end of
                    // ReadRestWavAll and again in CompleteBackgroundWavRead.
                    if (AsyncReading.Reading)
                    {
                        //キャンセルを通知
                        WavReadBackgroundWorker.CancelAsync();
                        //解放
                        while (AsyncReading.Reading)
                            Thread.Sleep(100);
                    }
                    WavReadBackgroundWorker.Dispose();
                }

                // Buffers are stopped and released before the device that created them.
                foreach (SecondaryBuffer sbuf in mdsSBufs)
                {
                    if (sbuf != null)
                    {
                        sbuf.Stop();
                        sbuf.Dispose();
                    }
                }

                if (mdsDevice != null)
                    mdsDevice.Dispose();

                // NBuf equals the length of every array allocated in MDSInitialize, so each stream
                // and description is visited once.
                for (int i = 0; i < NBuf; i++)
                {
                    if (mdsFStreams[i] != null)
                        mdsFStreams[i].Dispose();
                    if (mdsDescs[i] != null)
                        mdsDescs[i].Dispose();
                }

                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// DirectSound初期化
        /// </summary>
        /// <param name="filenames">再生するファイルのリスト</param>
        public void MDSInitialize(string[] filenames)
        {
            mdsDevice = new Device();
            // One buffer per file name; SingerUpdate treats the last one as the track heard when
            // no singer is enabled.
            NBuf = filenames.Length;
            Offset = new int[NBuf];
            mdsDescs = new BufferDescription[NBuf];
            mdsSBufs = new SecondaryBuffer[NBuf];
            mdsFStreams = new FileStream[NBuf];
            mdsWritePos = new int[NBuf];

            try
            {
                // Buffer creation errors from here on, including hardware-located buffers the
                // device can't provide, land in the catch block below.
                mdsDevice.SetCooperativeLevel(this,
                    CooperativeLevel.Priority);

                //バッファ作成＆同期
                for (int i = 0; i < NBuf; i++)
                {
                    mdsFStreams[i] = new FileStream(filenames[i], FileMode.Open, FileAccess.Read, FileShare.Read);
                    // Leaves the stream positioned just after the part already written, which is
                    // where ReadRestWavAll continues from, using mdsWritePos as the buffer offset.
                    mdsSBufs[i] = CreateSBufReadWav(mdsFStreams[i], out mdsDescs[i], out mdsWritePos[i]);

                    // Offset[i] is the byte position in buffer i where sound first holds above the
                    // FindTop threshold.
                    Offset[i] = FindTop(mdsSBufs[i]);
                }

                //先頭サンプル位置をバッファ間で同一に
                int Minpos = Offset[0];
                // Finds the smallest offset, i.e. the file whose sound starts earliest.
                for (int i = 1; i < NBuf; i++)
                    Minpos = Minpos > Offset[i] ? Offset[i] : Minpos;
                for (int i = 0; i < NBuf; i++)
                {
                    Offset[i] -= Minpos;
                    // Rounds down to a multiple of 4 bytes. Example: offsets 1000, 1306 and 1122
                    // become 0, 306 and 122 after subtraction, then 0, 304 and 120, so the
                    // earliest file plays from its buffer start and the others skip their extra
                    // lead-in.
                    Offset[i] = Offset[i] - Offset[i] % 4; //by4Align
                    Offset[i] = Offset[i] < 0 ? 0 : Offset[i];
                }

                // Uses the same coordinates as GetCurrentPosition: the first buffer's length less
                // its offset, minus a 32768-byte margin. A 10,000,000-byte buffer with offset 0
                // gives 9,967,232.
                TailPos = mdsDescs[0].BufferBytes - Offset[0] - 32768;

                //実行開始(無音同期)
                Seek(0);
                // Warm-up: the tracks start muted, play for 500 ms, then stop and rewind to the
                // aligned start. Mute leaves the last buffer's volume as it was.
                Mute();
                Play();

                Thread.Sleep(500);

                // Stop keeps the cursors where they are, so the rewind is needed for playback to
                // begin at the aligned start.
                Stop();
                Seek(0);
            }
            catch (Exception e)
            {
                // The failed attempt's files and device are released first.
                foreach (FileStream fs in mdsFStreams)
                {
                    if (fs != null)
                        fs.Dispose();
                }
                mdsDevice.Dispose();
                // Retries once with software-located buffers. Because UseHardwareMix is now false,
                // a second failure reaches the rethrow.
                if (UseHardwareMix)
                {
                    UseHardwareMix = false;
                    MDSInitialize(filenames);
                    return;
                }
                throw e;
            }
        }

        /// <summary>
        /// 残りの歌唱データをバックグラウンドで読み込む
        /// </summary>
        public void StartBackgroundWavRead()
        {
            // Setting the flag and starting the worker happen under the same lock the worker and
            // completion handler use to clear it.
            lock (AsyncReading)
            {
                WavReadBackgroundWorker = new BackgroundWorker();
                WavReadBackgroundWorker.WorkerSupportsCancellation = true;    //キャンセル可
                //イベントハンドラを追加
                WavReadBackgroundWorker.DoWork +=
                    new DoWorkEventHandler(ReadRestWavAll);
                WavReadBackgroundWorker.RunWorkerCompleted +=
                    new RunWorkerCompletedEventHandler(CompleteBackgroundWavRead);
                //状態をセット
                AsyncReading.Reading = true;
                //非同期処理を開始
                WavReadBackgroundWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// バックグラウンド読み込みのキャンセル
        /// </summary>
        public void CancelBackgroundWavRead()
        {
            // Only requests cancellation, which the worker notices after finishing its current
            // file. StartBackgroundWavRead must have run first, or the worker field is null.
            WavReadBackgroundWorker.CancelAsync();
        }



        /// <summary>
        /// 現在のサンプル位置(byte)を取得
        /// </summary>
        /// <returns>現在のサンプル位置(常に先頭から計算)</returns>
        public int GetCurrentPosition()
        {
            int PlayPos, WritePos;
            mdsSBufs[0].GetCurrentPosition(out PlayPos, out WritePos);
            // Uses the play cursor of the first buffer only and subtracts its offset, so values
            // count from the aligned start and can be negative.
            return PlayPos - Offset[0];
        }

        /// <summary>
        /// サンプル位置を任意に変更
        /// </summary>
        /// <param name="count">サンプル位置(byte)</param>
        public void Seek(int count)
        {
            for (int i = 0; i < NBuf; i++)
            {
                // Adds this buffer's offset so one count addresses the same moment in every file.
                // Negative results are clamped to the buffer start: count -500 with offset 300
                // gives 0.
                int pos = count + Offset[i];
                pos = pos < 0 ? 0 : pos;

                mdsSBufs[i].SetCurrentPosition(pos);
            }
        }

        /// <summary>
        /// 再生を停止
        /// </summary>
        public void Stop()
        {
            // DirectSound's Stop keeps each play cursor, so Play resumes from the same point
            // unless Seek is called.
            for (int i = 0; i < NBuf; i++)
                mdsSBufs[i].Stop();
        }

        /// <summary>
        /// 再生開始
        /// </summary>
        public void Play()
        {
            // Default flags play each buffer once, without looping; buffers are started one after
            // another in index order.
            for (int i = 0; i < NBuf; i++)
                mdsSBufs[i].Play(0, BufferPlayFlags.Default);
        }
        /// <summary>
        /// Seeks first, so every buffer starts from its offset-corrected position.
        /// </summary>
        public void Play(int start)
        {
            Seek(start);
            Play();
        }
        public void Mute()
        {
            // Silences every buffer except the last; -10000 is DirectSound's minimum volume, in
            // hundredths of a decibel.
            for (int i = 0; i < NBuf - 1; i++)
            {
                mdsSBufs[i].Volume = -10000;
            }
        }

        /// <summary>
        /// Counts true entries over the whole array, including the entry for the last buffer; an
        /// empty array gives 0.
        /// </summary>
        public static int CountSinger(bool[] singerenable)
        {
            int SingerCount = 0;
            foreach (bool enable in singerenable)
            {
                if (enable)
                    SingerCount++;
            }
            return SingerCount;
        }
        /// <summary>
        /// ミュート状態再適用
        /// </summary>
        public void SingerUpdate(bool[] singerenable)
        {
            int SingerCount = CountSinger(singerenable);

            // With nobody enabled, only the last buffer is heard, at full volume 0.
            if (SingerCount == 0)
            {
                for (int i = 0; i < NBuf - 1; i++)
                {
                    mdsSBufs[i].Volume = -10000;
                }
                mdsSBufs[NBuf - 1].Volume = 0;
            }
            else
            {
                //係数自動調整
                int UsingCount = 0;
                for (int i = 0; i < NBuf - 1; i++)
                {
                    if (singerenable[i])
                    {
                        // Attenuation in hundredths of a decibel by number of enabled singers,
                        // indexed directly by SingerCount, so the table covers counts 0 to 9.
                        int[] db_adj = new int[] {
                            0,      //0人
                            0,      //1人 
                            -120,   //2人 
                            -250,   //3人 
                            -380,   //4人 
                            -460,   //5人 
                            -500,   //6人 
                            -600,   //7人 
                            -700,   //8人 
                            -800    //9人 
                        };
                        // Example: three enabled singers each get -250, i.e. -2.5 dB.
                        int normalize = db_adj[SingerCount];
                        mdsSBufs[i].Volume = normalize;

                        if (SingerCount > 1 && Apart)
                        {
                            // Spreads enabled tracks evenly from left to right in index order,
                            // then scales the width by (SingerCount + 1) / 40. With 3 singers the
                            // raw values -10000, 0 and 10000 become -1000, 0 and 1000; with 9
                            // singers the ends reach ±2500.
                            int Pan = 20000 * UsingCount / (SingerCount - 1) - 10000;
                            Pan = Pan * (SingerCount + 1) / 40;
                            mdsSBufs[i].Pan = Pan;
                            // Advances only for enabled singers that get panned, so positions
                            // follow their order among the enabled ones.
                            UsingCount++;
                        }
                        else
                        {
                            // A lone singer, or any singer when Apart is false, is centred.
                            mdsSBufs[i].Pan = 0;
                        }
                    }
                    else
                    {
                        mdsSBufs[i].Volume = -10000;
                    }
                }
                // The last buffer is silenced whenever at least one singer is enabled.
                mdsSBufs[NBuf - 1].Volume = -10000;
            }
        }


        /// <summary>
        /// 残りのデータを非同期で読み込むバックグラウンドワーカー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void ReadRestWavAll(object sender, DoWorkEventArgs args)
        {
            BackgroundWorker worker = (BackgroundWorker)sender;
            for (int i = 0; i < NBuf; i++)
            {
                // Writes buffer i from mdsWritePos[i] to its end, reading from where
                // CreateSBufReadWav left the stream.
                ReadRestWav(mdsFStreams[i], mdsSBufs[i], mdsWritePos[i], mdsDescs[i]);
                //キャンセル要求を確認
                if (worker.CancellationPending == true)
                {
                    //キャンセルをセット
                    args.Cancel = true;
                    //中断
                    break;
                }
            }
            // Cleared under the same lock StartBackgroundWavRead uses, both on normal completion
            // and after a break for cancellation.
            lock (AsyncReading)
                AsyncReading.Reading = false;
        }


        /// <summary>
        /// 冒頭の無音部分を削る
        ///      sbuf : サンプル情報
        /// </summary>
        public int FindTop(SecondaryBuffer sbuf)
        {
            // Scans only the first 1 MB, or the whole of a shorter buffer, so silence longer than
            // that is never fully found and the result stops at that limit.
            int size = Math.Min(1048576, sbuf.Caps.BufferBytes);
            using (MemoryStream mstream = new MemoryStream(size))
            {
                // Copies the first size bytes of the buffer into memory for scanning.
                sbuf.Read(0, mstream, size, LockFlag.None);
                mstream.Seek(0, SeekOrigin.Begin);

                // チェックを行うサンプル数 = size / 2
                int[] data = new int[size / 2];

                int left, right;
                for (int i = 0; i < size / 2; i++)
                {
                    left = mstream.ReadByte();
                    right = mstream.ReadByte();
                    // Joins two bytes as a little-endian signed 16-bit value and takes its
                    // magnitude; for -32768 the int result is 32768.
                    data[i] = Math.Abs((int)(short)((right << 8) + left));
                }

                int Sum = 0;
                int pos = 0;
                // Counts loud values (magnitude 64 or more) in the first 32-value window.
                for (; pos < 32; pos++)
                {
                    if (data[pos] >= 64)
                        Sum++;
                }
                // Slides the 32-value window one value at a time until all 32 are loud. If values
                // 100 to 131 form the first such run, the loop stops with pos at 132.
                for (; Sum < 32 && pos < data.Length; pos++)
                {
                    if (data[pos] >= 64)
                        Sum++;
                    if (data[pos - 32] >= 64)
                        Sum--;
                }
                // Converts the value index to bytes: 132 gives 264. If the first 32 values are
                // already loud the result is 64; with no such run it is the end of the scanned
                // range.
                return pos * 2;
            }
        }

        /// <summary>
        /// wav形式ファイルストリームから先頭部分のデータを入力したセカンダリバッファーを作成
        /// </summary>
        /// <param name="fs">WAVEファイルストリーム</param>
        /// <param name="desc">バッファ設定</param>
        /// <param name="waverestpos">読み込み済みバイト数</param>
        /// <returns>出来上がったバッファを保持しているSecondaryBufferオブジェクト</returns>
        SecondaryBuffer CreateSBufReadWav(FileStream fs, out BufferDescription desc, out int waverestpos)
        {
            WaveFormat waveFormat;
            int waveDataSize;
            long waveDataStartPosition;

            //WAVの情報を読み取る
            GetWaveFormatFromStream(fs, out waveFormat, out waveDataSize, out waveDataStartPosition);

            //ストリームを波形データの開始位置に移動
            fs.Seek(waveDataStartPosition, SeekOrigin.Begin);

            //波編のバッファを作る
            desc = new BufferDescription(waveFormat);
            // Sized to the whole data chunk, so the initial write and ReadRestWav together fill it
            // exactly.
            desc.BufferBytes = waveDataSize;
            // Volume and pan control are needed by SingerUpdate and Mute, and current-position
            // support by GetCurrentPosition.
            desc.ControlVolume = true;
            desc.ControlPan = true;
            desc.GlobalFocus = true;
            desc.ControlPositionNotify = false;
            desc.CanGetCurrentPosition = true;
            // Location follows UseHardwareMix, which the retry in MDSInitialize clears.
            if (UseHardwareMix)
                desc.LocateInHardware = true;
            else
            {
                desc.LocateInSoftware = true;
                desc.DeferLocation = false;
            }

            SecondaryBuffer sBuf = new SecondaryBuffer(desc, mdsDevice);

            //とりあえず最初の1/(FirstReadWavUnit)分のみをバッファに入力
            int FirstPos = waveDataSize / FirstReadWavUnit;
            // At least 1,000,000 bytes are written up front, or the whole of a shorter chunk.
            FirstPos = FirstPos < 1000000 ? 1000000 : FirstPos;
            // Example: 12,000,000 bytes gives 2,000,000; 3,000,000 gives 500,000, raised to
            // 1,000,000; 600,000 is raised to 1,000,000, then capped at 600,000.
            FirstPos = FirstPos > waveDataSize ? waveDataSize : FirstPos;
    
            // Reads from the stream's current position, which the seek above set to the data
            // start.
            sBuf.Write(0, fs, FirstPos, LockFlag.None);
            // Byte count already written; ReadRestWav resumes writing at this buffer offset.
            waverestpos = FirstPos;
            return sBuf;
        }
        /// <summary>
        /// 文字列を読み込むためにヘルパー関数
        /// </summary>
        /// <param name="reader">読み込みモジュール</param>
        /// <returns>読み込んだ文字列</returns>
        static private string ReadChunk(BinaryReader reader)
        {
            // If fewer than 4 bytes remain, the unread ones stay zero and the comparison with a
            // chunk name fails.
            byte[] ch = new byte[4];
            reader.Read(ch, 0, ch.Length);
            return Encoding.ASCII.GetString(ch, 0, ch.Length);
        }
        /// <summary>
        /// 現在位置から終了位置への距離を取得するためのヘルパー関数
        /// </summary>
        /// <param name="myStream">ストリーム</param>
        /// <returns>距離(Length - Position)</returns>
        static private long GetDistance(Stream myStream)
        {
            return myStream.Length - myStream.Position;
        }
        /// <summary>
        /// WAVファイル形式を読み込むストリーム
        /// </summary>
        /// <param name="stream">ストリーム</param>
        /// <param name="wFormat">ストリームに含まれているWAVファイルのフォーマット</param>
        /// <param name="waveDataSize">ストリームに含まれている波形データのサイズ</param>
        /// <param name="waveDataStartPosition">ストリーム上の波形データの開始位置</param>
        private void GetWaveFormatFromStream(Stream stream, out WaveFormat wFormat, out int waveDataSize, out long waveDataStartPosition)
        {
            //ストリームの先頭に移動
            stream.Seek(0, SeekOrigin.Begin);

            //ストリームを読み込む
            BinaryReader reader = new BinaryReader(stream);

            //＊＊＊　ファイルの先頭　＊＊＊

            if (ReadChunk(reader) != "RIFF")
            {
                throw new Exception("正しいWAVファイルではありません（No RIFF）");
            }
            reader.ReadInt32();	// ファイルサイズ

            if (ReadChunk(reader) != "WAVE")
            {
                throw new Exception("正しいWAVファイルではありません (No WAVE)");
            }

            //＊＊＊　fmt チャンク　＊＊＊
            if (ReadChunk(reader) != "fmt ")
            {
                throw new Exception("正しいWAVファイルではありません (No fmt)");
            }

            //fmt チャンク全体のサイズ
            int fmtSize = reader.ReadInt32();

            //fmt チャンクのデータ開始位置
            long fmtPosition = stream.Position;
            //WAVE フォーマットデータの末尾
            long fmtEnd = fmtPosition + fmtSize;
            //WAVE フォーマットデータのフォーマットを設定

            wFormat = new WaveFormat();
            // Reads the 16 bytes of basic format fields; any extra bytes in a larger fmt chunk are
            // skipped by the seek to fmtEnd.
            wFormat.FormatTag = (WaveFormatTag)reader.ReadInt16();
            wFormat.Channels = reader.ReadInt16();
            wFormat.SamplesPerSecond = reader.ReadInt32();
            wFormat.AverageBytesPerSecond = reader.ReadInt32();
            wFormat.BlockAlign = reader.ReadInt16();
            wFormat.BitsPerSample = reader.ReadInt16();

            //＊＊＊　Data チャンク　＊＊＊

            // Data チャンクの読み込み
            stream.Seek(fmtEnd, SeekOrigin.Begin);
            // Skips every other chunk by its size, padded to an even length.
            while (true)
            {
                // Fewer than 4 bytes left means the chunk list ended without a data chunk.
                if (GetDistance(stream) < 4)
                {
                    throw new Exception("正しいWAVファイルではありません (No data)");
                }
                if (ReadChunk(reader) == "data")
                    break;
                int chunkSize = reader.ReadInt32();
                // A chunk of size 13 is skipped by 14 bytes.
                stream.Seek(chunkSize + (chunkSize & 1), SeekOrigin.Current);
            }

            //wave データ サイズ
            waveDataSize = reader.ReadInt32();
            //波形データの開始位置
            waveDataStartPosition = stream.Position;

            // The format check runs only after the data chunk is found, so a non-PCM file without
            // one fails earlier, with the "No data" message.
            if (wFormat.FormatTag != WaveFormatTag.Pcm)
            {
                throw new Exception("正しいWAVファイルではありません (No PCM)");
            }
            // Rewinds; CreateSBufReadWav then seeks to waveDataStartPosition itself.
            stream.Seek(0, SeekOrigin.Begin);
        }
        /// <summary>
        /// バックグラウンドワーカー
        /// 残りのデータを非同期で読み込む
        /// </summary>
        /// <param name="fs">ストリーム</param>
        /// <param name="sbuf">バッファ情報</param>
        private void ReadRestWav(FileStream fs, SecondaryBuffer sbuf, int WritePos, BufferDescription desc)
        {
            // Writes the remaining BufferBytes - WritePos bytes at WritePos, taken from the
            // stream's current position.
            sbuf.Write(WritePos, fs, desc.BufferBytes - WritePos, LockFlag.None);
        }


        /// <summary>
        /// バックグラウンドワーカー終了後の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public void CompleteBackgroundWavRead(object sender, RunWorkerCompletedEventArgs args)
        {
            lock (AsyncReading)
            {
                // Runs after the worker ends, cancelled or not, and clears the flag again under
                // the lock.
                AsyncReading.Reading = false;
            }
        }

        // 非同期処理ロード状態フラグ用クラス
        private class AsyncRead
        {
            /// <summary>
            /// Set from the UI thread and cleared from the worker; the AsyncRead instance is also
            /// the lock that guards it.
            /// </summary>
            public bool Reading;
            public AsyncRead()
            {
                Reading = true;
            }
        }

        #region Initialize
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Name = "IMSoundForm";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
