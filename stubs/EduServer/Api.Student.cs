// Stand-in for the education server: login, logout, and what the home page (Main/Three) reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace EduServer
{
    public partial class Server
    {
        void RegisterStudentApi()
        {
            routes["appStudentLoginAct.htm"] = Login;
            routes["appStudentLogOff.stu"] = r => { EndSession(r.Session.Token); return Ok(null, "已退出登录"); };
            routes["appMyReminder.stu"] = r => Ok(new JArray(Reminders(r.Student).Select(m => new JObject { ["msg"] = m })));
            routes["appStudentSummary.stu"] = r => Ok(Summary(r, r.Student));
            routes["appStudentCenter.stu"] = StudentCenter;
            routes["appGoverningList.stu"] = r => Ok(new JArray(State.Topics.Select(t => new JObject { ["topic"] = t.Title, ["sysId"] = t.SysId })));
            routes["appAttend.stu"] = Attend;
            routes["FileUpload"] = UploadPhoto;
            var update = Encoding.UTF8.GetBytes("<html><body><h1>最新版本 " + State.Config.Version + "</h1><p>请向管理员索取安装包。</p></body></html>");
            if (State.Config.UpdateUrl.StartsWith("/")) PutFile(State.Config.UpdateUrl, "update.htm", update);
        }

        JObject Login(Req r)
        {
            var s = State.Students.FirstOrDefault(x => x.LoginId == r["loginId"]);
            if (s == null || !string.Equals(Data.Md5(s.Password), r["passWord"], StringComparison.OrdinalIgnoreCase))
                return Err("用户名或密码错误");
            r.SetToken = NewSession(s, r).Token;
            var o = Ok(new JObject { ["studentId"] = s.StudentId, ["realName"] = s.RealName }, "登录成功");
            if (Older(r["ver"], State.Config.Version))
            {
                o["warn"] = "发现新版本" + State.Config.Version + "，请及时更新";
                o["url"] = r.Url(State.Config.UpdateUrl);
            }
            return o;
        }

        /// <summary>True when version a ("v3.6.1.0") is older than b; a missing version counts as older.</summary>
        static bool Older(string a, string b)
        {
            Func<string, int[]> parts = v => Regex.Matches(v ?? "", @"\d+").Cast<Match>().Select(m => int.Parse(m.Value)).ToArray();
            int[] x = parts(a), y = parts(b);
            if (x.Length == 0) return true;
            for (int i = 0; i < Math.Max(x.Length, y.Length); i++)
            {
                int p = i < x.Length ? x[i] : 0, q = i < y.Length ? y[i] : 0;
                if (p != q) return p < q;
            }
            return false;
        }

        JObject Summary(Req r, Student s)
        {
            var org = State.Org(s.OrgId) ?? new Org();
            return new JObject
            {
                ["studentId"] = s.StudentId, ["loginId"] = s.LoginId, ["realName"] = s.RealName ?? "",
                ["thumbFile"] = r.Url(s.ThumbFile), ["ownerOrgId"] = org.OrgId, ["ownerOrgTitle"] = org.Title ?? "", ["ownerOrgCode"] = org.ECode ?? "",
            };
        }

        IEnumerable<Lesson> ActiveLessons(Student s, bool elective)
        {
            return State.Lessons.Where(l => l.StudentId == s.StudentId && l.IsElective == elective && l.Status == "active");
        }

        /// <summary>Notices for this student (or everyone), then every 必修 lesson still in progress with a deadline.</summary>
        IEnumerable<string> Reminders(Student s)
        {
            foreach (var n in State.Notices.Where(n => n.StudentId == 0 || n.StudentId == s.StudentId)) yield return n.Msg;
            foreach (var l in ActiveLessons(s, true).Where(l => !string.IsNullOrEmpty(l.ObligateGraduateOn)))
                yield return "必修课《" + (State.Course(l.CourseId)?.CourseTitleZh ?? "") + "》应于" + l.ObligateGraduateOn + "前完成";
        }

        JObject StudentCenter(Req r)
        {
            var s = r.Student;
            var d = new JObject
            {
                ["streamAdsFile"] = r.Url(State.Config.StreamAdsFile),
                ["knowledgeCount"] = State.Questions.Where(q => q.CreatedBy == s.StudentId).Count(HasUnseen),
                ["electiveCount"] = ActiveLessons(s, true).Count(),
                ["selectiveCount"] = ActiveLessons(s, false).Count(),
            };
            foreach (var e in new[] { true, false })
                if (ActiveLessons(s, e).Any()) d[e ? "electiveMaxId" : "selectiveMaxId"] = ActiveLessons(s, e).Max(l => l.LessonId);
            // The home page shows two recommended posts per group: recommended first, then newest.
            foreach (var g in new[] { "corp_wemedia:corp_culture", "gov_wemedia:governing", "bird_wemedia:bird" })
            {
                var kv = g.Split(':');
                d[kv[0]] = new JArray(State.Posts.Where(p => p.Category == kv[1] && !p.Closed)
                    .OrderByDescending(p => p.Recommended).ThenByDescending(p => p.ActivatedOn).Take(2)
                    .Select(p => new JObject { ["sysId"] = p.FlowerId, ["title"] = p.FlowerTitle ?? "", ["cover"] = r.Url(p.Cover), ["viewCount"] = p.ViewCount, ["gradeCount"] = p.GradeCount }));
            }
            return Ok(d);
        }

        JObject Attend(Req r)
        {
            var today = DateTime.Now.ToString("yyyy-MM-dd");
            if (r.Student.LastAttendOn == today) return Err("今天已经签到过了");
            r.Student.LastAttendOn = today;
            r.Student.Loyalty += State.Config.AttendPoint;
            return Ok(new JObject { ["deltaPoint"] = "签到成功，积分+" + State.Config.AttendPoint, ["loyaltyRemain"] = r.Student.Loyalty }, "签到成功");
        }

        /// <summary>FileUpload?filetype=2&amp;isstudent=1: the avatar. Kept in memory, served back, and
        /// made the student's thumbFile.</summary>
        JObject UploadPhoto(Req r)
        {
            if (r.Student == null) return Relogin();
            var f = r.File;
            if (f == null || f.Bytes.Length == 0) return Err("没有收到文件");
            var ext = Path.GetExtension(f.FileName ?? "");
            var path = WebPath + "upload/" + r.Student.StudentId + "_" + State.NewId() + (ext.Length > 0 ? ext : ".jpg");
            PutFile(path, f.FileName, f.Bytes);
            if (r["filetype"] == "2") r.Student.ThumbFile = path;
            return Ok(new JObject { ["success"] = new JArray(new JObject { ["fid"] = r.Url(path), ["fileName"] = f.FileName }) }, "上传成功");
        }
    }
}
