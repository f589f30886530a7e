// Stand-in for the education server: finding courses (banner, catalogue, sorted feeds, search),
// course details with reviews, favourites, the preview clip and buying a course.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace EduServer
{
    public partial class Server
    {
        /// <summary>Rows per page of the course lists and reviews; the client pages by the pageStart it is given.</summary>
        public const int CoursePageSize = 5;

        void RegisterCourseApi()
        {
            routes["appCourseBanner.stu"] = r => Ok(new JArray(State.Courses.Where(c => c.Banner)
                .Select(c => new JObject { ["courseId"] = c.CourseId, ["cover"] = r.Url(c.Cover), ["courseTitleZh"] = c.CourseTitleZh })));
            routes["appCatalogByOrg.stu"] = CatalogByOrg;
            routes["appCatalogCourse.stu"] = r => CoursePage(r, Offered().Where(c => c.CatalogId == r.Int("catalogId")));
            routes["appRecommendCourseWaterfall.stu"] = r => CoursePage(r, Offered().OrderByDescending(c => c.RecommendCount));
            routes["appActivateCourseWaterfall.stu"] = r => CoursePage(r, Offered().OrderByDescending(c => c.ActivatedOn));
            routes["appBuyCountCourseWaterfall.stu"] = r => CoursePage(r, Offered().OrderByDescending(c => c.BuyCount));
            routes["getSpecialtyTocouese.htm"] = r => Ok(new JArray(State.Specialties.Where(s => s.EStatus >= r.Int("eStatusMin"))
                .Select(s => new JObject { ["eCode"] = s.ECode, ["titleZh"] = s.TitleZh })));
            routes["appSearchCourse.stu"] = SearchCourse;
            routes["appCourseInfo.stu"] = r => WithCourse(r, c => Ok(Card(r, c)));
            routes["appCoursePraise.stu"] = CoursePraise;
            routes["appFavorCourse.stu"] = r => WithCourse(r, c => Favor(r.Student, 1, c.CourseId));
            routes["appTryVideo.stu"] = r => WithCourse(r, c => c.Try == null ? Err("此课程没有试听")
                : Ok(new JObject { ["coursewareId"] = c.Try.CoursewareId, ["frameStart"] = c.Try.FrameStart, ["frameLength"] = c.Try.FrameLength }));
            routes["appVerifyBuyCourse.stu"] = r => WithCourse(r, c => VerifyBuy(r, c));
            routes["appSaveCoursePurchase.stu"] = SaveCoursePurchase;
        }

        JObject WithCourse(Req r, Func<Course, JObject> f)
        {
            var c = State.Course(r.Int("courseId"));
            return c == null ? Err("没有找到课程") : f(c);
        }

        /// <summary>Courses on offer: those filed in the catalogue.</summary>
        IEnumerable<Course> Offered() { return State.Courses.Where(c => c.CatalogId != 0); }

        /// <summary>The page of rows at pageStart, with the next pageStart and whether more follow.</summary>
        JObject CoursePage(Req r, IEnumerable<Course> all)
        {
            var list = all.ToList();
            int start = Math.Max(0, r.Int("pageStart")), next = Math.Min(list.Count, start + CoursePageSize);
            return Ok(new JObject
            {
                ["info"] = new JArray(list.Skip(start).Take(CoursePageSize).Select(c => Card(r, c))),
                ["pageStart"] = next, ["hasMore"] = next < list.Count,
            });
        }

        JObject Card(Req r, Course c)
        {
            var praises = State.Praises.Where(p => p.CourseId == c.CourseId).ToList();
            var o = new JObject
            {
                ["courseId"] = c.CourseId, ["courseTitleZh"] = c.CourseTitleZh ?? "", ["cover"] = r.Url(c.Cover),
                ["ownerOrgFullname"] = (State.Org(c.OrgId) ?? new Org()).Title ?? "", ["courseDuration"] = c.CourseDuration ?? "",
                ["intro"] = c.Intro ?? "", ["studyHourTotal"] = c.StudyHourTotal, ["unitPrice"] = c.UnitPrice,
                ["buyCount"] = c.BuyCount, ["recommendCount"] = c.RecommendCount,
                ["activeLessonCount"] = State.Lessons.Count(l => l.CourseId == c.CourseId && l.Status == "active"),
            };
            if (praises.Count > 0) o["avgPraisePoint"] = Math.Round(praises.Average(p => p.PraisePoint), 1);
            return o;
        }

        /// <summary>isCorp=True: the catalogues of the student's organisation and those above it; False: the platform's.</summary>
        JObject CatalogByOrg(Req r)
        {
            var code = (State.Org(r.Student.OrgId) ?? new Org()).ECode ?? "";
            bool corp = r.Bool("isCorp");
            return Ok(new JArray(State.Catalogs
                .Where(c => corp ? c.OrgId != 0 && code.StartsWith(State.Org(c.OrgId)?.ECode ?? "-") : c.OrgId == 0)
                .Select(c => c.ParentId == null ? new JObject { ["sysId"] = c.SysId, ["title"] = c.Title }
                    : new JObject { ["sysId"] = c.SysId, ["title"] = c.Title, ["parentId"] = c.ParentId })));
        }

        /// <summary>Titles containing the keyword, narrowed by 行业 (specialtyId) and by any of the leaf catalogues.</summary>
        JObject SearchCourse(Req r)
        {
            var key = r["courseTitle"] ?? "";
            var leaves = r.All("leafCatalogIds[]").Select(x => int.Parse(x)).ToList();
            int specialty = r.Int("specialtyId", -1);
            return CoursePage(r, Offered().Where(c => (c.CourseTitleZh ?? "").Contains(key)
                && (specialty < 0 || c.SpecialtyId == specialty) && (leaves.Count == 0 || leaves.Contains(c.CatalogId))));
        }

        JObject CoursePraise(Req r)
        {
            int start = Math.Max(0, r.Int("pageStart"));
            var page = State.Praises.Where(p => p.CourseId == r.Int("courseId")).OrderByDescending(p => p.PraisedOn).Skip(start).Take(CoursePageSize).ToList();
            return Ok(new JObject
            {
                ["praise"] = new JArray(page.Select(p =>
                {
                    var s = State.Student(p.StudentId) ?? new Student();
                    return new JObject
                    {
                        ["thumb"] = r.Url(s.ThumbFile), ["studentName"] = s.RealName ?? "", ["praisedOn"] = p.PraisedOn ?? "",
                        ["praiseRemarks"] = p.PraiseRemarks ?? "", ["praisePoint"] = p.PraisePoint,
                    };
                })),
                ["pageStart"] = start + page.Count,
            });
        }

        /// <summary>Keeps a favourite (type = domainType: 1 course, 2 post, 3 question) once per student.</summary>
        JObject Favor(Student s, int type, int objectId)
        {
            if (State.Favorites.Any(f => f.StudentId == s.StudentId && f.Type == type && f.ObjectId == objectId))
                return Ok(null, "已经收藏过了");
            State.Favorites.Add(new Favorite { FavorId = State.NewId(), StudentId = s.StudentId, Type = type, ObjectId = objectId, Time = Now() });
            return Ok(null, "收藏成功");
        }

        /// <summary>Why the student cannot buy the course, or null.</summary>
        string BuyError(Student s, Course c)
        {
            if (State.Lessons.Any(l => l.StudentId == s.StudentId && l.CourseId == c.CourseId)) return "您已选修此课程";
            if (c.UnitPrice <= 0) return "此课程不可购买";
            return s.Balance < c.UnitPrice ? "余额不足，请先充值" : null;
        }

        JObject VerifyBuy(Req r, Course c)
        {
            var item = new JObject
            {
                ["cover"] = r.Url(c.Cover), ["unitPrice"] = c.UnitPrice, ["titleZh"] = c.CourseTitleZh ?? "",
                ["courseDuration"] = c.CourseDuration ?? "", ["ownerOrgFullname"] = (State.Org(c.OrgId) ?? new Org()).Title ?? "",
            };
            var error = BuyError(r.Student, c);
            if (error != null) item["buyError"] = error;
            return Ok(new JObject { ["courseList"] = new JArray(item), ["depositBalance"] = r.Student.Balance });
        }

        /// <summary>pwd is the MD5 of the login password. The price comes off the balance and the course
        /// becomes the student's (an elective lesson).</summary>
        JObject SaveCoursePurchase(Req r)
        {
            var s = r.Student;
            var c = State.Course(r.Int("courseId"));
            if (c == null) return Err("没有找到课程");
            if (!string.Equals(Data.Md5(s.Password), r["pwd"], StringComparison.OrdinalIgnoreCase)) return Err("支付密码错误");
            var error = BuyError(s, c);
            if (error != null) return Err(error);
            s.Balance -= c.UnitPrice;
            c.BuyCount++;
            var now = DateTime.Now.ToString("yyyy-MM-dd");
            State.Lessons.Add(new Lesson { LessonId = State.NewId(), StudentId = s.StudentId, CourseId = c.CourseId, IsElective = false, ActivatedOn = now });
            return Ok(new JObject { ["purchaseDetail"] = "课程：" + c.CourseTitleZh + "\n金额：" + c.UnitPrice + "\n余额：" + s.Balance + "\n日期：" + now }, "购买成功");
        }
    }
}
