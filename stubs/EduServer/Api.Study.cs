// Stand-in for the education server: studying — my lessons and the next-step chain, the video player's
// calls and callbacks, courseware (chapters, bookmarks, notes, materials), exams and homework with
// marking, the course survey and its reviews, course history and favourites.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;

namespace EduServer
{
    public partial class Server
    {
        const int HistoryPageSize = 5, FavorPageSize = 5, PlayInterval = 30;
        const int ExamDomain = 1, HomeworkDomain = 2;
        static readonly string[] KindTitles = { "单项选择题", "多项选择题", "判断题", "填空题" };

        void RegisterStudyApi()
        {
            routes["appMyLesson.stu"] = r => Ok(new JObject
            {
                ["lesson"] = new JArray(ActiveLessons(r.Student, true).Concat(ActiveLessons(r.Student, false)).OrderBy(l => l.LessonId).Select(l => LessonJson(r, l))),
                ["lecture"] = new JArray(State.Lectures.Where(x => Mine(r, x.LessonId) != null).Select(LectureJson)),
            });
            routes["appNextStudy.stu"] = r => Mine(r, r.Int("lessonId")) == null ? Err("没有找到课程") : Ok(NextStep(Mine(r, r.Int("lessonId"))));
            routes["appStartVideo.stu"] = r => Ok(new JObject { ["studentKey"] = r.Student.LoginId });
            routes["appPlayBookmark.stu"] = r => PlayFrom(r, State.Bookmarks.FirstOrDefault(b => b.SysId == r.Int("bookmarkId")) != null);
            routes["appPlayChapter.stu"] = r => PlayFrom(r, State.Coursewares.SelectMany(c => c.Chapters).Any(c => c.SysId == r.Int("chapterId")));
            routes["appEncodeVideoFilename.stu"] = EncodeVideo;
            routes["appVideoStream.htm"] = VideoStream;
            routes["appSavePlayerPoint.htm"] = r => PlayerCallback(r, x => x.Position = r.Int("pos"));
            routes["appFinishPlayerPoint.htm"] = r => PlayerCallback(r, x => { x.Finished = true; x.Position = Cw(x.CoursewareId).FrameLength; });
            routes["appSavePlayerVerify.htm"] = r => PlayerCallback(r, x => { });
            routes["appCreateStudyBookmark.htm"] = r => PlayerCallback(r, x => State.Bookmarks.Add(new Bookmark { SysId = State.NewId(), LectureId = x.LectureId, FrameStart = r.Int("frameStart"), Title = r["title"] ?? "" }));

            routes["appStudyChapters.stu"] = r => Ok(new JArray((Cw(r.Int("coursewareId"))?.Chapters ?? new List<Chapter>()).Select(c => new JObject
            {
                ["sysId"] = c.SysId, ["titleZh"] = c.TitleZh, ["frameStart"] = c.FrameStart, ["frameStartString"] = Clock(c.FrameStart), ["isCourseware"] = false,
            })));
            routes["appCoursewareMaterial.stu"] = r => Ok(new JArray((Cw(r.Int("coursewareId"))?.Materials ?? new List<Material>()).Select(m => new JObject
            {
                ["displayName"] = m.DisplayName, ["fileSizeDisplay"] = Encoding.UTF8.GetByteCount(m.Content ?? "") + "B", ["downLoadLink"] = r.Url(MaterialPath(m)),
            })));
            routes["appStudyBookmarks.stu"] = r => Ok(new JArray(State.Bookmarks.Where(b => b.LectureId == r.Int("lectureId") && MyLecture(r, b.LectureId) != null).Select(b => new JObject
            {
                ["sysId"] = b.SysId, ["title"] = b.Title, ["frameStart"] = b.FrameStart, ["frameStartDisplay"] = Clock(b.FrameStart),
            })));
            routes["appUpdateStudyBookmark.stu"] = r => Edit(r, State.Bookmarks.FirstOrDefault(b => b.SysId == r.Int("lectureBookmarkId")), b => b.LectureId, b => b.Title = r["title"] ?? "");
            routes["appDeleteStudyBookmark.stu"] = r => Edit(r, State.Bookmarks.FirstOrDefault(b => b.SysId == r.Int("lectureBookmarkId")), b => b.LectureId, b => State.Bookmarks.Remove(b));
            routes["appStudyNotes.stu"] = r => Ok(new JArray(State.Notes.Where(n => n.LectureId == r.Int("lectureId") && MyLecture(r, n.LectureId) != null).Select(n => new JObject
            {
                ["sysId"] = n.SysId, ["body"] = n.Body, ["modifiedAt"] = n.ModifiedAt,
            })));
            routes["appCreateStudyNotes.stu"] = r => MyLecture(r, r.Int("lectureId")) == null ? Err("没有找到课件")
                : Saved(() => State.Notes.Add(new Note { SysId = State.NewId(), LectureId = r.Int("lectureId"), Body = r["body"] ?? "", ModifiedAt = Now() }));
            routes["appUpdateStudyNotes.stu"] = r => Edit(r, State.Notes.FirstOrDefault(n => n.SysId == r.Int("lectureNotesId")), n => n.LectureId, n => { n.Body = r["body"] ?? ""; n.ModifiedAt = Now(); });
            routes["appDeleteStudyNotes.stu"] = r => Edit(r, State.Notes.FirstOrDefault(n => n.SysId == r.Int("lectureNotesId")), n => n.LectureId, n => State.Notes.Remove(n));
            routes["appMoveLessonToRc.stu"] = MoveToHistory;
            routes["appMyLessonRc.stu"] = MyHistory;

            routes["appStartExam.stu"] = StartExam;
            routes["appStartHomework.stu"] = StartHomework;
            routes["appSaveAnswerSheet.stu"] = SaveAnswerSheet;
            routes["appCourseSurveyForm.stu"] = SurveyForm;
            routes["appSaveSurvey.stu"] = SaveSurvey;

            routes["appMyFavor.stu"] = MyFavor;
            routes["appDeleteFavor.stu"] = r =>
            {
                var f = State.Favorites.FirstOrDefault(x => x.FavorId == r.Int("favorId") && x.StudentId == r.Student.StudentId);
                if (f == null) return Err("没有找到收藏");
                State.Favorites.Remove(f);
                return Ok(null, "删除成功");
            };
            foreach (var m in State.Coursewares.SelectMany(c => c.Materials))
                PutFile(MaterialPath(m), m.DisplayName, Encoding.UTF8.GetBytes(m.Content ?? ""));
        }

        // ---------------------------------------------------------------- look-ups

        static string Clock(int sec) { return string.Format("{0:D2}:{1:D2}:{2:D2}", sec / 3600, sec / 60 % 60, sec % 60); }
        static string MaterialPath(Material m) { return WebPath + "material/" + m.SysId + "/" + Uri.EscapeDataString(m.DisplayName); }
        Courseware Cw(int id) { return State.Coursewares.FirstOrDefault(c => c.CoursewareId == id); }

        /// <summary>The video of a courseware, or of a course's preview clip.</summary>
        string VideoOf(int usageId)
        {
            return Cw(usageId)?.Video ?? State.Courses.Select(c => c.Try).FirstOrDefault(t => t != null && t.CoursewareId == usageId)?.File;
        }
        Lesson Mine(Req r, int lessonId) { return State.Lessons.FirstOrDefault(l => l.LessonId == lessonId && l.StudentId == r.Student.StudentId); }
        Lecture MyLecture(Req r, int lectureId)
        {
            var x = State.Lectures.FirstOrDefault(l => l.LectureId == lectureId);
            return x != null && Mine(r, x.LessonId) != null ? x : null;
        }
        /// <summary>The lesson's lectures in the course's courseware order.</summary>
        List<Lecture> LecturesOf(Lesson l)
        {
            return State.Lectures.Where(x => x.LessonId == l.LessonId).OrderBy(x => State.Coursewares.FindIndex(c => c.CoursewareId == x.CoursewareId)).ToList();
        }
        Paper HomeworkOf(int coursewareId) { return State.Papers.FirstOrDefault(p => p.CoursewareId == coursewareId && p.CoursewareId != 0); }
        Paper ExamOf(int courseId) { return State.Papers.FirstOrDefault(p => p.CourseId == courseId && p.CourseId != 0); }
        static string CourseText(Course c, string key)
        {
            var j = c == null ? new JObject() : JObject.FromObject(c);
            return (string)(j[key] ?? j[char.ToUpper(key[0]) + key.Substring(1)]) ?? "";
        }

        JObject Saved(Action change) { change(); return Ok(null, "保存成功"); }

        /// <summary>Changes a bookmark or note of one of the student's lectures.</summary>
        JObject Edit<T>(Req r, T item, Func<T, int> lectureOf, Action<T> change) where T : class
        {
            if (item == null || MyLecture(r, lectureOf(item)) == null) return Err("没有找到记录");
            return Saved(() => change(item));
        }

        // ---------------------------------------------------------------- my lessons and the next step

        int Percent(Lecture x)
        {
            var cw = Cw(x.CoursewareId);
            return x.Finished ? 100 : cw == null || cw.FrameLength == 0 ? 0 : Math.Min(99, x.Position * 100 / cw.FrameLength);
        }

        JObject LessonJson(Req r, Lesson l)
        {
            var c = State.Course(l.CourseId);
            var lectures = LecturesOf(l);
            var current = lectures.LastOrDefault(x => x.Position > 0 || x.Finished);
            var o = new JObject
            {
                ["lessonId"] = l.LessonId, ["courseId"] = l.CourseId, ["isElective"] = l.IsElective,
                ["courseTitleZh"] = c?.CourseTitleZh ?? "", ["intro"] = CourseText(c, "intro"), ["cover"] = r.Url(c?.Cover),
                ["courseIsVideo"] = lectures.Count > 0,
                ["studyPercent"] = (lectures.Count == 0 ? 0 : lectures.Sum(Percent) / lectures.Count) + "%",
                ["studyUrgent"] = false,
            };
            if (current != null) o["studyTitle"] = Cw(current.CoursewareId)?.TitleZh;
            DateTime due;
            if (DateTime.TryParse(l.ObligateGraduateOn, out due))
            {
                int days = (int)(due.Date - DateTime.Today).TotalDays;
                o["studyDayRemain"] = days >= 0 ? "剩余" + days + "天" : "已过期" + (-days) + "天";
                o["studyUrgent"] = days < 30;
            }
            return o;
        }

        JObject LectureJson(Lecture x)
        {
            var cw = Cw(x.CoursewareId) ?? new Courseware();
            return new JObject
            {
                ["lessonId"] = x.LessonId, ["lectureId"] = x.LectureId, ["coursewareId"] = x.CoursewareId, ["coursewareTitleZh"] = cw.TitleZh ?? "",
                ["studyPercent"] = Percent(x) + "%", ["frameDurationText"] = Clock(cw.FrameLength), ["framelength"] = cw.FrameLength,
            };
        }

        /// <summary>What the lesson needs next: the first lecture not watched to the end (study), a
        /// watched lecture whose homework is not passed (homework), the course exam (exam), the
        /// survey (survey); or nothing when all is done.</summary>
        JObject NextStep(Lesson l)
        {
            var o = new JObject { ["lessonId"] = l.LessonId, ["courseId"] = l.CourseId, ["showChoose"] = true };
            foreach (var x in LecturesOf(l))
            {
                var cw = Cw(x.CoursewareId);
                var hw = HomeworkOf(x.CoursewareId);
                if (!x.Finished)
                {
                    o["action"] = "study";
                    o["prompt"] = "继续学习《" + cw.TitleZh + "》？";
                    o["framestart"] = x.Position;
                    o["framelength"] = cw.FrameLength - x.Position;
                    o["interval"] = PlayInterval;
                }
                else if (hw != null && x.HomeworkScore < hw.PassScore)
                {
                    o["action"] = "homework";
                    o["prompt"] = "《" + cw.TitleZh + "》已学完，现在做作业吗？";
                }
                else continue;
                o["lectureId"] = x.LectureId;
                o["coursewareId"] = x.CoursewareId;
                return o;
            }
            var title = State.Course(l.CourseId)?.CourseTitleZh ?? "";
            if (ExamOf(l.CourseId) != null && l.ExamScore < 0)
            {
                o["action"] = "exam";
                o["prompt"] = "课件已全部学完，现在参加《" + title + "》的考试吗？";
            }
            else if (l.PraisePoint == 0)
            {
                o["action"] = "survey";
                o["prompt"] = "请对《" + title + "》做课程评价。";
            }
            else
            {
                o["showChoose"] = false;
                o["prompt"] = "《" + title + "》已全部完成。";
            }
            return o;
        }

        JObject PlayFrom(Req r, bool found)
        {
            if (!found || Mine(r, r.Int("lessonId")) == null) return Err("没有找到播放内容");
            return Ok(new JObject { ["studentKey"] = r.Student.LoginId, ["interval"] = PlayInterval });
        }

        /// <summary>Text, not JSON: one stream address a line, the normal bitrate first, the high last.</summary>
        JObject EncodeVideo(Req r)
        {
            if (VideoOf(r.Int("usageId")) == null) return Err("没有找到课件");
            var u = r.Url(WebPath + "appVideoStream.htm?usageId=" + r.Int("usageId"));
            return Text(u + "&rate=normal\r\n" + u + "&rate=high\r\n");
        }

        /// <summary>The player resolves a stream address (with &amp;IOS=1) to the video's plain URL.</summary>
        JObject VideoStream(Req r)
        {
            var video = VideoOf(r.Int("usageId"));
            return video == null ? Err("没有找到课件") : Text(r.Url(video) + (r["rate"] == "high" ? "?rate=high" : ""));
        }

        /// <summary>The native player's calls: the session comes as authKey, the lecture as lectureId.</summary>
        JObject PlayerCallback(Req r, Action<Lecture> change)
        {
            var ses = FindSession(r["authKey"]);
            var x = State.Lectures.FirstOrDefault(l => l.LectureId == r.Int("lectureId"));
            if (ses == null || x == null || State.Lessons.All(l => l.LessonId != x.LessonId || l.StudentId != ses.StudentId)) return Err("无效的播放");
            change(x);
            return Ok(null, "ok");
        }

        // ---------------------------------------------------------------- history

        JObject MoveToHistory(Req r)
        {
            var l = Mine(r, r.Int("lessonId"));
            if (l == null || l.Status != "active") return Err("没有找到在读课程");
            l.Status = "closed";
            l.ExitOn = DateTime.Now.ToString("yyyy-MM-dd");
            return Ok(null, "已加入成长历程");
        }

        JObject MyHistory(Req r)
        {
            bool elective = r.Bool("isElective");
            var page = State.Lessons.Where(l => l.StudentId == r.Student.StudentId && l.IsElective == elective && l.Status != "active")
                .OrderByDescending(l => l.ExitOn).ThenBy(l => l.LessonId).Skip(r.Int("pageStart")).Take(HistoryPageSize);
            return Ok(new JObject
            {
                ["lesson"] = new JArray(page.Select(l =>
                {
                    var o = new JObject
                    {
                        ["isElective"] = l.IsElective, ["courseTitleZh"] = State.Course(l.CourseId)?.CourseTitleZh ?? "",
                        ["activatedOn"] = l.ActivatedOn, ["exitOn"] = l.ExitOn, ["certificate"] = l.Certificate,
                        ["examCount"] = l.ExamCount, ["studyHourTotal"] = l.StudyHourTotal,
                        ["lessonStatusTitleZh"] = l.Status == "graduated" ? "已结业" : "已退课",
                    };
                    if (l.ObligateGraduateOn != null) o["obligateGraduateOn"] = l.ObligateGraduateOn;
                    if (l.ExamScore >= 0) o["passExamEarnScore"] = l.ExamScore;
                    if (l.PraisePoint > 0) o["praisePoint"] = l.PraisePoint;
                    return o;
                })),
            });
        }

        // ---------------------------------------------------------------- exams and homework

        JObject PaperJson(Paper p, int domainType)
        {
            var info = new JObject
            {
                ["assessName"] = p.AssessName, ["domainType"] = domainType, ["startedAt"] = Now(),
                ["kinds"] = new JArray(Enumerable.Range(0, 4).Select(k => new JObject
                {
                    ["title"] = KindTitles[k],
                    ["items"] = new JArray(p.Items.Where(i => i.Kind == k).Select(i => new JObject
                    {
                        ["itemId"] = i.ItemId, ["Kind"] = i.Kind, ["Body"] = i.Body, ["Score"] = i.Score, ["SortOrder"] = i.SortOrder,
                        ["options"] = new JArray(i.Options.Select(o => new JObject { ["optionId"] = o.OptionId, ["Body"] = o.Body, ["SortOrder"] = o.SortOrder })),
                    })),
                })),
            };
            if (p.MaxMinute > 0) info["maxMinute"] = p.MaxMinute;
            return Ok(new JObject { ["paperInfo"] = info });
        }

        JObject StartExam(Req r)
        {
            var l = ActiveLessons(r.Student, true).Concat(ActiveLessons(r.Student, false)).FirstOrDefault(x => x.CourseId == r.Int("courseId"));
            var p = l == null ? null : ExamOf(l.CourseId);
            return p == null ? Err("没有可参加的考试") : PaperJson(p, ExamDomain);
        }

        JObject StartHomework(Req r)
        {
            var p = HomeworkOf(r.Int("coursewareId"));
            bool mine = State.Lectures.Any(x => x.CoursewareId == r.Int("coursewareId") && Mine(r, x.LessonId) != null);
            return p == null || !mine ? Err("没有可做的作业") : PaperJson(p, HomeworkDomain);
        }

        /// <summary>The marks of an answer sheet: an item scores when every option's answerAs matches
        /// (choices: 1 for exactly the right options; fill-in: the blank's text).</summary>
        public static int Mark(Paper p, JArray sheet)
        {
            int score = 0;
            foreach (var item in p.Items)
            {
                var given = sheet.FirstOrDefault(s => (int)s["itemId"] == item.ItemId);
                if (given == null) continue;
                var answers = (given["answer"] as JArray ?? new JArray()).ToDictionary(a => (int)a["optionId"], a => a["answerAs"]);
                bool right = item.Options.All(o =>
                {
                    JToken a;
                    if (!answers.TryGetValue(o.OptionId, out a)) return false;
                    return item.Kind == 3 ? ((string)a ?? "").Trim() == (o.Answer ?? "").Trim() : ((int)a == 1) == o.Right;
                });
                if (right) score += item.Score;
            }
            return score;
        }

        JObject SaveAnswerSheet(Req r)
        {
            JArray sheet;
            try { sheet = JArray.Parse(r["exam"] ?? ""); }
            catch (Exception) { return Err("答题单格式错误"); }
            if (r.Int("domainType") == ExamDomain)
            {
                var l = Mine(r, r.Int("domainId"));
                var p = l == null ? null : ExamOf(l.CourseId);
                if (p == null) return Err("没有找到考试");
                int score = Mark(p, sheet);
                bool pass = score >= p.PassScore;
                l.ExamCount++;
                if (pass) l.ExamScore = Math.Max(l.ExamScore, score);
                return Ok(new JObject { ["isPass"] = pass, ["earnScore"] = score, ["msg"] = pass ? "恭喜，考试通过" : "考试未通过（" + p.PassScore + "分及格）" }, "提交成功");
            }
            var x = MyLecture(r, r.Int("domainId"));
            var hw = x == null ? null : HomeworkOf(x.CoursewareId);
            if (hw == null) return Err("没有找到作业");
            int mark = Mark(hw, sheet);
            x.HomeworkScore = Math.Max(x.HomeworkScore, mark);
            var next = NextStep(State.Lessons.First(l => l.LessonId == x.LessonId));
            next["prompt"] = "作业得分：" + mark + "分。" + next["prompt"];
            return Ok(next, "提交成功");
        }

        // ---------------------------------------------------------------- survey and reviews

        JObject SurveyForm(Req r)
        {
            var l = Mine(r, r.Int("lessonId"));
            if (l == null) return Err("没有找到课程");
            return Ok(new JObject
            {
                ["lessonId"] = l.LessonId, ["courseId"] = l.CourseId, ["courseTitleZh"] = State.Course(l.CourseId)?.CourseTitleZh ?? "",
                ["items"] = new JArray(State.SurveyItems.Select(i => new JObject
                {
                    ["surveyItemId"] = i.SurveyItemId, ["surveyItemKind"] = i.SurveyItemKind, ["body"] = i.Body, ["isScore"] = i.IsScore, ["isFillout"] = i.IsFillout,
                })),
            });
        }

        JObject SaveSurvey(Req r)
        {
            JObject j;
            try { j = JObject.Parse(r["praiseJson"] ?? ""); }
            catch (Exception) { return Err("评价格式错误"); }
            var l = Mine(r, (int?)j["lessonId"] ?? 0);
            if (l == null) return Err("没有找到课程");
            int point = (int?)j["praisePoint"] ?? 0;
            if (point < 1 || point > 10) return Err("请为课程评分");
            l.PraisePoint = point;
            l.PraiseRemarks = (string)j["praiseRemarks"] ?? "";
            l.IsRecommend = (bool?)j["isRecommend"] ?? false;
            l.PraisedOn = Now();
            l.SurveyReplies = j["items"] as JArray ?? new JArray();
            State.Praises.Add(new Praise { CourseId = l.CourseId, StudentId = l.StudentId, PraisePoint = point, PraiseRemarks = l.PraiseRemarks, PraisedOn = l.PraisedOn });
            return Ok(new JObject { ["prompt"] = "感谢您对《" + (State.Course(l.CourseId)?.CourseTitleZh ?? "") + "》的评价！" }, "提交成功");
        }

        // ---------------------------------------------------------------- favourites

        JObject MyFavor(Req r)
        {
            int start = r.Int("pageStart");
            var mine = State.Favorites.Where(f => f.StudentId == r.Student.StudentId).OrderByDescending(f => f.Time).ToList();
            var page = mine.Skip(start).Take(FavorPageSize).ToList();
            foreach (var f in page.Where(f => f.FavorId == 0)) f.FavorId = State.NewId();
            return Ok(new JObject
            {
                ["pageStart"] = start + page.Count,
                ["info"] = new JArray(page.Select(f => FavorJson(r, f)).Where(o => o != null)),
            });
        }

        JObject FavorJson(Req r, Favorite f)
        {
            var o = new JObject { ["favorId"] = f.FavorId, ["domainId"] = f.ObjectId, ["domainType"] = f.Type, ["createdOn"] = f.Time ?? "" };
            if (f.Type == 1)
            {
                var c = State.Course(f.ObjectId);
                if (c == null) return null;
                o["title"] = c.CourseTitleZh;
                o["cover"] = r.Url(c.Cover);
                o["sum"] = State.Lessons.Count(l => l.CourseId == c.CourseId) + "人在学";
                o["createdByFullname"] = CourseText(c, "ownerOrgFullname");
            }
            else if (f.Type == 2)
            {
                var p = State.Posts.FirstOrDefault(x => x.FlowerId == f.ObjectId);
                if (p == null) return null;
                o["title"] = p.FlowerTitle;
                o["cover"] = r.Url(p.Cover);
                o["sum"] = p.ViewCount + "次浏览";
                o["createdByFullname"] = p.CreatedByName ?? "";
            }
            else
            {
                var q = State.Questions.FirstOrDefault(x => x.SysId == f.ObjectId);
                if (q == null) return null;
                o["title"] = q.Text;
                o["sum"] = q.Answers.Count + "个回答";
                o["createdByFullname"] = State.Student(q.CreatedBy)?.RealName ?? "";
            }
            return o;
        }
    }
}
