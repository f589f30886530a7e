/*
 * Uploads every file in a folder to the server in 64 KiB pieces on a background thread and reports
 * progress. StartTransfer builds the segment list once and starts the worker. Upload opens the
 * transfer, posts each unsent segment, and on full success calls API.createFlowerV2 with the guid.
 * Sent flags survive between runs, so Retry after an ordinary error resends only what is missing,
 * while a "critical" reply resets everything. StartUpload wraps all this in a ProgressBar that a
 * GDI timer polls, with a time limit that cancels the upload.
 */
using LitJson;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using U3D.Assets.Framework;
using U3D.Assets.Framework.UserControl;
using U3D.Assets.Other;

namespace U3D.Assets.EnterpriseEdu.Others
{
    class FileUpload
    {
        public void Cancel()
        {
            // Only sets a flag. The worker checks it before each segment, so the segment in flight
            // still finishes.
            m_bCancel = true;
        }

        public void Retry()
        {
            // Ignored while a worker thread is alive, so two workers never share the segment list.
            if (!IsDone()) return;
            m_bCancel = false;
            m_thread = new Thread(delegate()
            {
                Upload();
            });
            m_thread.Start();
        }
        public bool IsDone()
        {
            // True before any start and after the worker has ended.
            if (m_thread == null || !m_thread.IsAlive) return true;
            return false;
        }

        public float GetProgress()
        {
            // Fraction of segments sent: 3 of 8 gives 0.375. An empty list gives 0.
            if (m_segmentList.Count == 0) return 0;

            int done = 0;

            foreach (var item in m_segmentList)
            {
                if (item.isSendDone)
                    done++;
            }
            return done / (float)m_segmentList.Count;
        }

        public List<string> GetErrorList()
        {
            return m_errList;
        }

        string m_titleThumb = string.Empty;
        /// <param name="guid">材料唯一标识</param>
        /// <param name="path">本地文件夹</param>
        public void StartTransfer(Guid guid, string path, string titleThumb)
        {
            if (!IsDone()) return;
            m_titleThumb = titleThumb;
            m_bCancel = false;
            m_guid = guid;
            // The list is built only on the first call. Later calls reuse it with its sent flags
            // and do not rescan the path.
            if (m_segmentList.Count == 0)
            {
                foreach (var file in Directory.GetFiles(path))
                {
                    // Segments from .txt files come first, then .html files, then the rest, so
                    // they get the lowest sequence numbers. Empty .txt and .html files produce no
                    // segments because the while loop never runs.
                    if (file.EndsWith(".txt"))
                    {
                        FileInfo info = new FileInfo(file);
                        int pos = 0;
                        int packidx = 0;
                        // Example: a 150000-byte file gives packets 0, 1 and 2, carrying 65536,
                        // 65536 and 18928 bytes.
                        while (pos < info.Length)
                        {
                            FileSegmentInfo fsi = new FileSegmentInfo();
                            fsi.Filename = file;
                            fsi.PacketIndex = packidx;
                            fsi.isSendDone = false;
                            // SegmentIndex is the position in the whole list and is sent as the
                            // upload's seq number.
                            fsi.SegmentIndex = m_segmentList.Count;
                            m_segmentList.Add(fsi);
                            pos += FilePacketSize;
                            packidx++;
                        }
                    }
                }

                foreach (var file in Directory.GetFiles(path))
                {
                    if (file.EndsWith(".html"))
                    {
                        FileInfo info = new FileInfo(file);
                        int pos = 0;
                        int packidx = 0;
                        while (pos < info.Length)
                        {
                            FileSegmentInfo fsi = new FileSegmentInfo();
                            fsi.Filename = file;
                            fsi.PacketIndex = packidx;
                            fsi.isSendDone = false;
                            fsi.SegmentIndex = m_segmentList.Count;
                            m_segmentList.Add(fsi);
                            pos += FilePacketSize;
                            packidx++;
                        }
                    }
                }

                foreach (var file in Directory.GetFiles(path))
                {
                    if (file.EndsWith(".html")) continue;
                    if (file.EndsWith(".txt")) continue;

                    FileInfo info = new FileInfo(file);
                    if (info.Length > 0) //只拷贝不是空文件的
                    {
                        int pos = 0;
                        int packidx = 0;
                        while (pos < info.Length)
                        {
                            FileSegmentInfo fsi = new FileSegmentInfo();
                            fsi.Filename = file;
                            fsi.PacketIndex = packidx;
                            fsi.isSendDone = false;
                            fsi.SegmentIndex = m_segmentList.Count;
                            m_segmentList.Add(fsi);
                            pos += FilePacketSize;
                            packidx++;
                        }
                    }
                }
            }
            m_thread = new Thread(delegate()
            {
                Upload();
            });
            m_thread.Start();
        }
        private const int FilePacketSize = 65536;
        private Thread m_thread;
        private Guid m_guid = new Guid();
        private List<string> m_errList = new List<string>();
        private bool m_bCancel;
        /// <summary>
        /// Records that beginBigFile was posted, so a retry does not reopen the transfer. It is
        /// reset after a critical failure.
        /// </summary>
        private bool m_bContentHeaderDone;
        private List<FileSegmentInfo> m_segmentList = new List<FileSegmentInfo>();

        public Action onDone;
        private const string s_Path = "/EduUp/";
        private void Upload()
        {
            try
            {
                m_errList.Clear();
                m_bCancel = false;
                Dictionary<string, object> pars = new Dictionary<string, object>();
                if (!m_bContentHeaderDone)
                {
                    // Announces the transfer in the query string: the guid without hyphens, the
                    // total segment count and the titleThumb value. The reply is not checked.
                    Service.WebServicePost(Configure.URL + s_Path + string.Format("beginBigFile.htm?u={0}&p={1}&c={2}",
                        m_guid.ToString().Replace("-",string.Empty), m_segmentList.Count, m_titleThumb), pars);
                    m_bContentHeaderDone = true;
                }
                bool fail = false;
                foreach (var item in m_segmentList)
                {
                    // Cancellation surfaces as an exception, which the outer catch turns into an
                    // entry in the error list.
                    if (m_bCancel)
                        throw new Exception("上传被取消");
                    if (item.isSendDone)
                        continue;
                    JsonData json = null;
                    try
                    {
                        // begin=1 marks the first packet of each file, whose body also carries the
                        // file header built by GetContent.
                        json = Service.WebServiceUpload(Configure.URL + s_Path +
                            string.Format("BigFileUp?u={0}&seq={1}&begin={2}", 
                            m_guid.ToString().Replace("-", string.Empty),
                            item.SegmentIndex, item.PacketIndex == 0 ? 1 : 0)
                        , item.GetContent(), Path.GetFileName(item.Filename));
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                    // A reply with neither key leaves the segment unsent and the loop goes on; the
                    // progress check below then fails the run.
                    if (json["success"] != null)
                    {
                        item.isSendDone = true;
                    }
                    else if (json["critical"] != null)
                    {
                        m_errList.Add((string)json["critical"]);
                        fail = true;
                        break;
                    }
                }

                if (fail)
                {
                    // After a critical reply the next run starts from scratch: it posts
                    // beginBigFile again and resends every segment.
                    m_bContentHeaderDone = false;
                    foreach (var item in m_segmentList)
                    {
                        item.isSendDone = false;
                    }
                }
                else
                {
                    float progress = GetProgress();
                    // With every segment sent, progress is exactly 1. One missing segment out of 8
                    // gives 0.875, and the run ends with an error.
                    float need = 0.99999f;
                    if (progress >= need)
                    {
                        API.createFlowerV2(m_guid.ToString().Replace("-", string.Empty));
                    }
                    else
                    {
                        throw new Exception(string.Format("进度不正常{0}<{1}", progress, need));
                    }
                }
            }
            catch (Exception exx)
            {
                m_errList.Add(exx.Message);
            }
            // onDone runs on the worker thread at the end of every run, whether it succeeded or
            // failed.
            if (onDone != null) onDone();
        }

        class FileSegmentInfo
        {
            public int PacketIndex;
            public int SegmentIndex;
            public bool isSendDone;
            public string Filename = string.Empty;
            /// <summary>
            /// Reads this packet's 64 KiB slice of the file. Packet 0 is prefixed with the name
            /// length, the UTF-8 file name and the total file size, with both numbers byte-reversed
            /// from BitConverter order. On a little-endian host that is big-endian, so "a.txt" of
            /// 150000 bytes starts 00 00 00 05, then the five name bytes, then 00 02 49 F0.
            /// </summary>
            public byte[] GetContent()
            {
                byte[] buf = new byte[FilePacketSize];
                FileStream fs = new FileStream(Filename, FileMode.Open, FileAccess.Read);
                int totalSize = (int)fs.Length;
                fs.Seek(FilePacketSize * PacketIndex, SeekOrigin.Begin);
                // The last packet may be shorter than the buffer; only readCnt bytes are written
                // below.
                int readCnt = fs.Read(buf, 0, buf.Length);
                fs.Close();
                fs.Dispose();

                byte[] temp = Encoding.UTF8.GetBytes(Path.GetFileName(Filename));

                MemoryStream ms = new MemoryStream();
                BinaryWriter bw = new BinaryWriter(ms);
                if (PacketIndex == 0)
                {
                    bw.Write(BitConverter.GetBytes(temp.Length).Reverse().ToArray());
                    bw.Write(temp);
                    bw.Write(BitConverter.GetBytes(totalSize).Reverse().ToArray());
                }
                bw.Write(buf, 0, readCnt);
                bw.Flush();

                return ms.ToArray();
            }
        }

        /// <summary>
        /// 启动上传窗口
        /// </summary>
        public static ProgressBar StartUpload(Guid g, string path, string title)
        {
            ProgressBar ret = new ProgressBar();
            FileUpload up = new FileUpload();
            ret.MaxValue = 10000;
            ret.CurValue = 0;
            ret.Tag = up;
            // The deadline is the current tick count plus 30*60*1000. Once the tick count passes
            // it, the timer calls Cancel and the worker stops before its next segment.
            int timeout = Platform.GetTickCount() + 30 * 60 * 1000;
            up.StartTransfer(g, path, title);
            // Returns true once the worker has ended. The bar is then set to full and shows either
            // the first error or the completion text.
            GDI.InternalCall call = delegate()
            {
                bool done = up.IsDone();
                if (done)
                {
                    ret.CurValue = ret.MaxValue;
                    if (up.GetErrorList().Count > 0)
                    {
                        ret.Text = "上传失败:" + up.GetErrorList()[0];
                    }
                    else
                    {
                        ret.Text = "上传完成";
                    }
                }
                else
                {
                    float progress = up.GetProgress();
                    // Maps progress onto the 0 to 10000 scale: 0.375 gives 3750 and the text reads
                    // 37%.
                    ret.CurValue = ret.MaxValue * up.GetProgress();
                    ret.Text = string.Format("上传进度:{0}%", (int)(progress * 100));
                }
                if (Platform.GetTickCount() > timeout)
                {
                    up.Cancel();
                }
                return done;
            };
            GDI.AddTimer(call);
            return ret;
        }
    }
}
