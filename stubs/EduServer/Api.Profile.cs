// Stand-in for the education server: the personal pages — profile, password, security question,
// certificates, rank and ranking, account, feedback and statistics.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace EduServer
{
    public partial class Server
    {
        /// <summary>Profile fields as appStudentInfoEdit names them, and the save form's name where it differs.</summary>
        static readonly string[][] ProfileFields =
        {
            new[] { "orgAddress" }, new[] { "orgPostCode" }, new[] { "otherPhone" }, new[] { "qQ", "userQq" }, new[] { "wechat", "userWechat" },
            new[] { "userFax" }, new[] { "homeAddress" }, new[] { "homePostCode" }, new[] { "homeRegionCode" }, new[] { "degreeTitle" }, new[] { "degreeSchool" },
        };

        void RegisterProfileApi()
        {
            routes["appStudentInfoEdit.stu"] = InfoEdit;
            routes["appStudentInfoEditDict.stu"] = r => Ok(new JObject
            {
                ["genders"] = new JArray(Dict("gender").Select(d => new JObject { ["name"] = d.SysId, ["value"] = d.TitleZh })),
                ["AllRegion"] = Regions(""),
                ["allAduDegree"] = DictArray("degree"),
                ["allSecurityQuestion"] = DictArray("securityQuestion"),
            });
            routes["appGetRegionForParentId.htm"] = r => Ok(Regions(r["fatherCode"] ?? ""));
            routes["appSaveStudentInfoEdit.stu"] = SaveInfo;
            routes["appSaveStudentModifyPwd.stu"] = SavePassword;
            routes["appSaveStudentModifySecurityQ.stu"] = SaveSecurityQuestion;
            routes["appMyCertificate.stu"] = r => Ok(new JObject
            {
                ["certPath"] = r.Url(State.Config.CertPath),
                ["info"] = new JArray(State.Certificates.Where(c => c.StudentId == r.Student.StudentId).Select(c => new JObject { ["certPart"] = c.CertPart })),
            });
            routes["appStudentRank.stu"] = StudentRank;
            routes["appSortByRank.stu"] = SortByRank;
            routes["appAccountInfo.stu"] = r => Ok(new JObject { ["depositRemain"] = r.Student.Balance, ["loyaltyRemain"] = r.Student.Loyalty });
            routes["appStudentPayments.stu"] = Payments;
            routes["appFeedbackDict.stu"] = r => Ok(DictArray("feedback"));
            routes["appCreateFeedback.stu"] = CreateFeedback;
            routes["appStudentStatistics.stu"] = Statistics;
            // Images that ship with the stand-in (files/ beside it), served under /EduWeb/.
            var dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "files");
            if (Directory.Exists(dir))
                foreach (var f in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
                    PutFile(WebPath + f.Substring(dir.Length + 1).Replace('\\', '/'), Path.GetFileName(f), File.ReadAllBytes(f));
        }

        List<DictItem> Dict(string name)
        {
            List<DictItem> l;
            return State.Dicts.TryGetValue(name, out l) ? l : new List<DictItem>();
        }

        JArray DictArray(string name) { return new JArray(Dict(name).Select(d => new JObject { ["titleZh"] = d.TitleZh, ["sysId"] = d.SysId })); }

        /// <summary>The regions one level below the code: provinces for "", cities for a province, districts for a city.</summary>
        JArray Regions(string parent)
        {
            return new JArray(State.Regions.Where(x => x.ECode.Length == parent.Length + 2 && x.ECode.StartsWith(parent))
                .Select(x => new JObject { ["eCode"] = x.ECode, ["title"] = x.Title }));
        }

        JObject InfoEdit(Req r)
        {
            var s = r.Student;
            var d = new JObject();
            foreach (var k in new[] { "gender", "birthday" }.Concat(ProfileFields.Select(f => f[0])))
            {
                JToken v;
                if (s.Extra.TryGetValue(k, out v)) d[k] = v;
            }
            return Ok(d);
        }

        JObject SaveInfo(Req r)
        {
            DateTime birthday;
            if (!DateTime.TryParseExact(r["birthday"] ?? "", "yyyy_MM_dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out birthday))
                return Err("生日格式错误");
            if (!Dict("gender").Any(g => g.SysId.ToString() == r["gender"])) return Err("性别错误");
            var s = r.Student;
            s.Extra["gender"] = r.Int("gender");
            s.Extra["birthday"] = birthday.ToString("yyyy-MM-dd");
            foreach (var f in ProfileFields)
                s.Extra[f[0]] = r[f[f.Length - 1]] ?? "";
            return Ok(null, "资料修改成功");
        }

        JObject SavePassword(Req r)
        {
            var s = r.Student;
            if (!string.Equals(Data.Md5(s.Password), r["userPwd"], StringComparison.OrdinalIgnoreCase)) return Err("当前密码错误");
            if (!Regex.IsMatch(r["newUserPwd"] ?? "", "^[A-Za-z][A-Za-z0-9]{5,19}$")) return Err("新密码须字母开头,6到20位英文数字组成");
            s.Password = r["newUserPwd"];
            return Ok(null, "密码修改成功");
        }

        JObject SaveSecurityQuestion(Req r)
        {
            var s = r.Student;
            if (!string.Equals(Data.Md5(s.Password), r["pwd"], StringComparison.OrdinalIgnoreCase)) return Err("密码错误");
            if (!Dict("securityQuestion").Any(q => q.TitleZh == r["securityQuestion"])) return Err("请选择安全问题");
            if (string.IsNullOrEmpty(r["securityQuestionAnswer"])) return Err("问题答案不能为空");
            s.SecurityQuestion = r["securityQuestion"];
            s.SecurityAnswer = r["securityQuestionAnswer"];
            return Ok(null, "安全问题修改成功");
        }

        /// <summary>Rank by study credit: 1 + the number of students with more credit.</summary>
        int RankOf(Student s) { return 1 + State.Students.Count(x => x.StudyCredit > s.StudyCredit); }

        /// <summary>The share of the other students with less credit, in percent.</summary>
        int Defeat(Student s)
        {
            int others = State.Students.Count - 1;
            return others <= 0 ? 100 : 100 * State.Students.Count(x => x.StudyCredit < s.StudyCredit) / others;
        }

        RankTitle TitleOf(Student s)
        {
            return State.RankTitles.Where(t => t.MinCredit <= s.StudyCredit).OrderByDescending(t => t.MinCredit).FirstOrDefault() ?? new RankTitle { Title = "", Thumb = "" };
        }

        JObject StudentRank(Req r)
        {
            var s = r.Student;
            var mine = State.Lessons.Where(l => l.StudentId == s.StudentId).ToList();
            var must = mine.Where(l => l.IsElective && l.Status != "closed").ToList();
            int done = must.Count(l => l.Status == "graduated");
            var t = TitleOf(s);
            return Ok(new JObject
            {
                ["studyHours"] = s.StudySeconds, ["defeat"] = Defeat(s),
                ["obligateProgressText"] = done + "/" + must.Count + "门", ["obligateProgress"] = must.Count == 0 ? 100 : 100 * done / must.Count,
                ["rankThumb"] = r.Url(t.Thumb), ["rankTitle"] = t.Title, ["rankPrompt"] = t.Prompt,
                ["buyCount"] = mine.Count, ["GraduatedCount"] = mine.Count(l => l.Status == "graduated"),
                ["issuedCount"] = State.Certificates.Count(c => c.StudentId == s.StudentId),
                ["activeCount"] = mine.Count(l => l.Status == "active"), ["closedCount"] = mine.Count(l => l.Status == "closed"),
                ["activeExamCount"] = mine.Count(l => l.Status == "exam"), ["collectCount"] = mine.Count(Collected),
            });
        }

        static bool Collected(Lesson l)
        {
            JToken v;
            return l.Extra.TryGetValue("collected", out v) && v.Type == JTokenType.Boolean && (bool)v;
        }

        JObject SortByRank(Req r)
        {
            var s = r.Student;
            return Ok(new JObject
            {
                ["ranks"] = new JArray(State.Students.OrderBy(RankOf).ThenBy(x => x.StudentId).Select(x => new JObject
                {
                    ["rankThumb"] = r.Url(TitleOf(x).Thumb), ["studentName"] = x.RealName ?? "", ["studyCredit"] = x.StudyCredit, ["rank"] = RankOf(x), ["studentId"] = x.StudentId,
                })),
                ["myRank"] = RankOf(s), ["studyCredit"] = s.StudyCredit, ["defeat"] = "击败了全公司" + Defeat(s) + "%的同学",
            });
        }

        JObject Payments(Req r)
        {
            DateTime from, to;
            if (!DateTime.TryParseExact(r["startOn"] ?? "", "yyyy_MM_dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out from)
                || !DateTime.TryParseExact(r["endOn"] ?? "", "yyyy_MM_dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out to))
                return Err("日期格式错误");
            var rows = State.Payments.Where(p => p.StudentId == r.Student.StudentId)
                .Where(p => { var d = DateTime.Parse(p.CreatedAt, CultureInfo.InvariantCulture).Date; return d >= from && d <= to; })
                .OrderByDescending(p => p.CreatedAt).Skip(r.Int("pageStart")).Take(State.Config.PageSize);
            return Ok(new JObject { ["info"] = new JArray(rows.Select(p => new JObject { ["createdAt"] = p.CreatedAt, ["paymentKindStr"] = p.PaymentKindStr, ["amount"] = p.Amount })) });
        }

        JObject CreateFeedback(Req r)
        {
            if (!Dict("feedback").Any(d => d.TitleZh == r["dictTitleZh"])) return Err("请选择反馈类型");
            if (string.IsNullOrWhiteSpace(r["body"])) return Err("反馈内容不能为空");
            State.Feedbacks.Add(new Feedback { FeedbackId = State.NewId(), StudentId = r.Student.StudentId, Kind = r["dictTitleZh"], Body = r["body"], CreatedAt = Now() });
            return Ok(null, "感谢您的反馈！");
        }

        JObject Statistics(Req r)
        {
            var s = r.Student;
            var mine = State.Lessons.Where(l => l.StudentId == s.StudentId).ToList();
            var today = DateTime.Now.ToString("yyyy-MM-dd");
            var counts = new JObject
            {
                ["activeLessonCount"] = mine.Count(l => l.Status == "active"), ["activeExamCount"] = mine.Count(l => l.Status == "exam"),
                ["collectCount"] = mine.Count(Collected), ["graduatedCount"] = mine.Count(l => l.Status == "graduated"), ["buyCount"] = mine.Count,
            };
            var classes = new JArray(mine.Where(l => l.Status != "closed" && l.Status != "graduated").Select(l =>
            {
                var o = new JObject
                {
                    ["isElective"] = l.IsElective, ["courseTitleZh"] = State.Course(l.CourseId)?.CourseTitleZh ?? "",
                    ["fontRed"] = l.IsElective && !string.IsNullOrEmpty(l.ObligateGraduateOn) && string.CompareOrdinal(l.ObligateGraduateOn, today) < 0,
                };
                if (!string.IsNullOrEmpty(l.ObligateGraduateOn)) o["obligateGraduateOn"] = l.ObligateGraduateOn;
                return o;
            }));
            return Ok(new JArray(counts, new JObject { ["remind"] = new JArray(Reminders(s).Select(m => new JObject { ["msg"] = m })) }, new JObject { ["myClass"] = classes }));
        }
    }
}
