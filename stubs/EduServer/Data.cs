// Stand-in for the education server: the in-memory state and its seed file (data.json).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EduServer
{
    /// <summary>All state. Loaded from data.json (camelCase keys; unknown keys are ignored, so the
    /// file can grow before the code does). One section per kind of record; later issues add theirs.</summary>
    public class Data
    {
        public Config Config = new Config();
        public List<Org> Organisations = new List<Org>();
        public List<Student> Students = new List<Student>();
        public List<Topic> Topics = new List<Topic>();          // 专题 (appGoverningList)
        public List<Post> Posts = new List<Post>();             // 百花谈 posts ("flowers")
        public List<Course> Courses = new List<Course>();
        public List<Lesson> Lessons = new List<Lesson>();       // a student's enrolment in a course
        public List<Question> Questions = new List<Question>(); // 知道 questions with their answers
        public List<Notice> Notices = new List<Notice>();       // reminders shown after login
        public List<ImGroup> ImGroups = new List<ImGroup>();    // 江湖 chat groups with their members
        public List<string> QuestionKinds = new List<string>(); // 知道 categories (getQuestionDict)
        public List<Catalog> Catalogs = new List<Catalog>();    // course catalogue tree (appCatalogByOrg)
        public List<Specialty> Specialties = new List<Specialty>(); // 行业 (getSpecialtyTocouese)
        public List<Praise> Praises = new List<Praise>();       // course reviews (appCoursePraise)
        public List<Favorite> Favorites = new List<Favorite>(); // 我的收藏 (appFavorCourse, appMyFavor)
        public List<Region> Regions = new List<Region>();       // 2-char provinces, 4-char cities, 6-char districts
        /// <summary>Dictionaries by name: gender, degree, securityQuestion, feedback.</summary>
        public Dictionary<string, List<DictItem>> Dicts = new Dictionary<string, List<DictItem>>();
        public List<Certificate> Certificates = new List<Certificate>();
        public List<Payment> Payments = new List<Payment>();    // 帐户 transactions
        public List<Feedback> Feedbacks = new List<Feedback>(); // 反馈建议 sent by students
        public List<RankTitle> RankTitles = new List<RankTitle>(); // MyRank titles by study credit
        public List<Courseware> Coursewares = new List<Courseware>(); // a course's videos, in order
        public List<Lecture> Lectures = new List<Lecture>();    // a lesson's progress on one courseware
        public List<Bookmark> Bookmarks = new List<Bookmark>();
        public List<Note> Notes = new List<Note>();
        public List<Paper> Papers = new List<Paper>();          // exam (courseId) and homework (coursewareId) papers
        public List<SurveyItem> SurveyItems = new List<SurveyItem>(); // the course survey, the same for every course

        int lastId;
        /// <summary>A fresh id for a new record: above every id the seed holds.</summary>
        public int NewId() { return ++lastId; }

        public static Data Load(string path)
        {
            var root = JObject.Parse(File.ReadAllText(path, Encoding.UTF8));
            var d = root.ToObject<Data>();
            d.lastId = (int)root.Descendants().OfType<JProperty>()
                .Where(p => p.Value.Type == JTokenType.Integer && p.Name.EndsWith("Id", StringComparison.OrdinalIgnoreCase))
                .Select(p => (long)p.Value).Where(v => v < 100000000).DefaultIfEmpty(0).Max();
            return d;
        }

        public Student Student(int id) { return Students.FirstOrDefault(s => s.StudentId == id); }
        public Org Org(int id) { return Organisations.FirstOrDefault(o => o.OrgId == id); }
        public Course Course(int id) { return Courses.FirstOrDefault(c => c.CourseId == id); }

        public static string Md5(string text)
        {
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? "")).Select(b => b.ToString("x2")));
        }
    }

    public class Config
    {
        public string Version = "v3.6.1.1";        // current client version; older clients get warn + url
        public string UpdateUrl = "/EduWeb/update.htm"; // a path on this server
        public string StreamAdsFile = "/EduWeb/front/images/defaultImg/defaultStreamAds.jpg";
        public int AttendPoint = 5;                // points for a daily check-in
        public string CertPath = "/EduWeb/upload/cert/"; // certificate images: CertPath + certPart
        public int PageSize = 10;                  // rows per page of paged lists
    }

    public class Org
    {
        public int OrgId;
        public string Title;
        public string ECode;
    }

    public class Student
    {
        public int StudentId;
        public string LoginId;
        public string Password;    // plain text in the seed; compared as lowercase hex MD5
        public string RealName;
        public int OrgId;
        public string ThumbFile;   // path on this server (made absolute in replies) or absolute URL
        public int Loyalty;        // points (loyaltyRemain)
        public string LastAttendOn; // yyyy-MM-dd of the last check-in
        public int StudyCredit;    // 学分, the ranking order
        public int StudySeconds;   // study time (studyHours, in seconds)
        public string SecurityQuestion, SecurityAnswer;
        /// <summary>Money balance (depositRemain). Not read from the seed: it starts at 0 and only
        /// Server.SetBalance (for tests) changes it.</summary>
        [JsonIgnore] public int Balance;
        /// <summary>Any other profile fields of the seed (gender, birthday, …), kept as they are.</summary>
        [JsonExtensionData] public IDictionary<string, JToken> Extra = new Dictionary<string, JToken>();
    }

    public class Topic
    {
        public int SysId;
        public string Title;
    }

    public class Post
    {
        public int FlowerId;
        public string Category;    // API.EnumFlowerCategory name: bird, corp_culture, industry_news, procedure, student, contest, self, governing
        public int GovId;          // topic sysId for category governing
        public string FlowerTitle;
        public string Cover;
        public string Body;
        public int CreatedBy;      // studentId, 0 = the organisation
        public string CreatedByName;
        public string ActivatedOn; // yyyy-MM-dd HH:mm:ss
        public int ViewCount;
        public int GradeCount;
        public bool Recommended;
        public bool Closed;
        public string CloseReason; // closeFlowerV2 annotation
        public string Url;         // page of a published post (path on this server); null = made from Body
        public string Org;         // first line of a published post's title.txt
    }

    public class Course
    {
        public int CourseId;
        public string CourseTitleZh;
        public string Cover;
        public int OrgId;          // owner organisation (ownerOrgFullname)
        public int CatalogId;      // leaf catalogue; 0 = not offered in the catalogue, feeds or search
        public int SpecialtyId;    // 行业 eCode as a number
        public int UnitPrice;      // 0 = not for sale
        public int StudyHourTotal;
        public string CourseDuration;
        public string Intro;
        public int BuyCount;
        public int RecommendCount;
        public string ActivatedOn; // yyyy-MM-dd, newest first in 最新
        public bool Banner;        // shown in the Found carousel
        public Preview Try;        // the 试听 clip, if any
        [JsonExtensionData] public IDictionary<string, JToken> Extra = new Dictionary<string, JToken>();
    }

    public class Preview
    {
        public int CoursewareId;
        public string File;        // video path on this server
        public int FrameStart, FrameLength;
    }

    public class Catalog
    {
        public int SysId;
        public string Title;
        public int? ParentId;      // null = a top-level category
        public int OrgId;          // 0 = the platform catalogue, else an organisation's own (企业课)
    }

    public class Specialty
    {
        public string ECode;       // numeric text
        public string TitleZh;
        public int EStatus;
    }

    public class Praise
    {
        public int CourseId;
        public int StudentId;
        public int PraisePoint;    // 0..10, two per star
        public string PraiseRemarks;
        public string PraisedOn;
    }

    public class Favorite
    {
        public int FavorId;
        public int StudentId;
        public int Type;           // domainType: 1 course, 2 post, 3 question
        public int ObjectId;       // domainId
        public string Time;        // yyyy-MM-dd HH:mm:ss
    }

    public class Lesson
    {
        public int LessonId;
        public int StudentId;
        public int CourseId;
        public bool IsElective;    // true = 必修 (the client's naming)
        public string Status = "active"; // active (在读), graduated, closed
        public string ActivatedOn;
        public string ObligateGraduateOn; // yyyy-MM-dd deadline for 必修
        public string ExitOn;      // set when the lesson leaves 在读
        public string Certificate;
        public int StudyHourTotal;
        public int ExamCount;
        public int ExamScore = -1; // passing mark, -1 = not passed
        public int PraisePoint;    // the survey's stars (1-10), 0 = no survey yet
        public string PraiseRemarks, PraisedOn;
        public bool IsRecommend;
        public JArray SurveyReplies;
        [JsonExtensionData] public IDictionary<string, JToken> Extra = new Dictionary<string, JToken>();
    }

    public class Question
    {
        public int SysId;
        public int CreatedBy;
        public string Kind;
        public string Text;
        public string CreatedAt;
        public int ViewCount;
        public List<Answer> Answers = new List<Answer>();
        public int AdoptAnswerId;  // 0 = unsolved
        public string Evaluate;    // the asker's words on the adopted answer
        public List<int> InformedBy = new List<int>();
    }

    public class Answer
    {
        public int SysId;
        public int CreatedBy;
        public string Body;
        public string CreatedAt;
        public bool SeenByAsker;   // unseen answers to my questions make the knowledgeCount badge
        public List<int> RecommendedBy = new List<int>(); // 点赞 and 差评: one vote per student
        public List<int> DisagreedBy = new List<int>();
        public List<int> InformedBy = new List<int>();
    }

    public class Notice
    {
        public int StudentId;      // 0 = everyone
        public string Msg;
    }

    public class ImGroup
    {
        public int GroupId;
        public string GroupTitle;
        public List<ImMember> Members = new List<ImMember>();
        /// <summary>Messages sent to the group (not read from the seed).</summary>
        [JsonIgnore] public List<ImMessage> Messages = new List<ImMessage>();
    }

    public class ImMember
    {
        public int MemberId;       // the group member id, the senderId of a chat message
        public int PersonId;       // studentId
        public string Nickname;
        public string RankTitle;
    }

    public class ImMessage
    {
        public int MessageId;
        public int SenderId;       // memberId
        public string Body;
        public string InboundAt;   // yyyy-MM-dd HH:mm:ss
        /// <summary>Students whose client confirmed (cmd 0) the message; the others get it again when they connect.</summary>
        public HashSet<int> ConfirmedBy = new HashSet<int>();
    }

    public class Region
    {
        public string ECode;
        public string Title;
    }

    public class DictItem
    {
        public int SysId;
        public string TitleZh;
    }

    public class Certificate
    {
        public int CertId;
        public int StudentId;
        public string CertPart;    // file name under Config.CertPath
    }

    public class Payment
    {
        public int PaymentId;
        public int StudentId;
        public string CreatedAt;   // yyyy-MM-dd HH:mm:ss
        public string PaymentKindStr;
        public int Amount;
    }

    public class Feedback
    {
        public int FeedbackId;
        public int StudentId;
        public string Kind;        // dictTitleZh: 建议 / 投诉
        public string Body;
        public string CreatedAt;
    }

    public class RankTitle
    {
        public int MinCredit;
        public string Title;
        public string Thumb;
        public string Prompt;
    }

    public class Courseware
    {
        public int CoursewareId;
        public int CourseId;
        public string TitleZh;
        public int FrameLength;    // seconds
        public string Video;       // path on this server
        public List<Chapter> Chapters = new List<Chapter>();
        public List<Material> Materials = new List<Material>();
    }

    public class Chapter
    {
        public int SysId;
        public string TitleZh;
        public int FrameStart;
    }

    public class Material
    {
        public int SysId;
        public string DisplayName;
        public string Content;     // the file's text, served at /EduWeb/material/{sysId}/{displayName}
    }

    public class Lecture
    {
        public int LectureId;
        public int LessonId;
        public int CoursewareId;
        public int Position;       // seconds watched (appSavePlayerPoint)
        public bool Finished;      // appFinishPlayerPoint
        public int HomeworkScore = -1; // best mark of the courseware's homework, -1 = not handed in
    }

    public class Bookmark
    {
        public int SysId;
        public int LectureId;
        public string Title;
        public int FrameStart;
    }

    public class Note
    {
        public int SysId;
        public int LectureId;
        public string Body;
        public string ModifiedAt;
    }

    public class Paper
    {
        public int PaperId;
        public int CourseId;       // an exam of this course, or
        public int CoursewareId;   // a homework of this courseware
        public string AssessName;
        public int MaxMinute;      // 0 = no time limit
        public int PassScore;
        public List<PaperItem> Items = new List<PaperItem>();
    }

    public class PaperItem
    {
        public int ItemId;
        public int Kind;           // 0 single, 1 multiple, 2 true/false, 3 fill-in
        public string Body;
        public int Score;
        public int SortOrder;
        public List<PaperOption> Options = new List<PaperOption>();
    }

    public class PaperOption
    {
        public int OptionId;
        public string Body;
        public int SortOrder;
        public bool Right;         // choice kinds: part of the right answer
        public string Answer;      // fill-in: the right text of this blank
    }

    public class SurveyItem
    {
        public int SurveyItemId;
        public int SurveyItemKind;
        public string Body;
        public bool IsScore;
        public bool IsFillout;
    }
}
