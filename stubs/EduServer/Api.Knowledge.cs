// Stand-in for the education server: 知道 (questions, answers, votes, reports, the best answer) and
// favouring a question (Pages/Knowledge, KnowledgeDetails, AskQuestion, AnswerQuestion, SelectAnswer).
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace EduServer
{
    public partial class Server
    {
        /// <summary>Rows per page of questions and of a question's answers.</summary>
        public const int QuestionPageSize = 5;

        void RegisterKnowledgeApi()
        {
            routes["getQuestionDict.stu"] = r => Ok(new JObject { ["knowledgeKind"] = new JArray(State.QuestionKinds.Select(k => new JObject { ["titleZh"] = k })) });
            routes["getQuestionList.stu"] = r => Ok(new JObject { ["questions"] = QuestionPage(r, State.Questions.Where(q => (q.AdoptAnswerId != 0) == r.Bool("hasAdoptAnswer"))) });
            routes["getMyQuestionList.stu"] = MyQuestions;
            routes["getQuestionDetail.stu"] = QuestionDetail;
            routes["saveQuestion.stu"] = SaveQuestion;
            routes["saveAnswer.stu"] = SaveAnswer;
            routes["informQuestion.stu"] = r => Inform(FindQuestion(r.Int("questionId"))?.InformedBy, r);
            routes["informAnswer.stu"] = r => Inform(FindAnswer(r.Int("answerId"))?.InformedBy, r);
            routes["recommendAnswer.stu"] = r => Vote(r, true);
            routes["disgreeAnswer.stu"] = r => Vote(r, false);
            routes["choiceAdoptAnswer.stu"] = AdoptAnswer;
            routes["appFavorKnowledge.stu"] = FavorKnowledge;
        }

        Question FindQuestion(int id) { return State.Questions.FirstOrDefault(q => q.SysId == id); }
        Answer FindAnswer(int id) { return State.Questions.SelectMany(q => q.Answers).FirstOrDefault(a => a.SysId == id); }

        /// <summary>Answers from others to the student's questions that the student has not opened yet.</summary>
        static bool HasUnseen(Question q) { return q.Answers.Any(a => !a.SeenByAsker && a.CreatedBy != q.CreatedBy); }

        /// <summary>The questions matching fuzzy (in the text or the category), newest first, one page from pageStart.</summary>
        JArray QuestionPage(Req r, IEnumerable<Question> qs, Action<Question, JObject> more = null)
        {
            var fuzzy = r["fuzzy"] ?? "";
            return new JArray(qs.Where(q => (q.Text ?? "").IndexOf(fuzzy, StringComparison.OrdinalIgnoreCase) >= 0 || (q.Kind ?? "").IndexOf(fuzzy, StringComparison.OrdinalIgnoreCase) >= 0)
                .OrderByDescending(q => q.CreatedAt).Skip(r.Int("pageStart")).Take(QuestionPageSize)
                .Select(q => { var o = QuestionJson(r, q); if (more != null) more(q, o); return o; }));
        }

        JObject QuestionJson(Req r, Question q)
        {
            var by = State.Student(q.CreatedBy) ?? new Student();
            var o = new JObject
            {
                ["sysId"] = q.SysId, ["thumbFile"] = r.Url(by.ThumbFile), ["createdByFullname"] = by.RealName ?? "", ["createdAt"] = q.CreatedAt ?? "",
                ["kindTitle"] = q.Kind ?? "", ["question"] = q.Text ?? "", ["answerCount"] = q.Answers.Count, ["viewCount"] = q.ViewCount,
            };
            if (q.InformedBy.Contains(r.Student.StudentId)) o["informByECode"] = r.Student.LoginId;
            return o;
        }

        /// <summary>My questions; notViewCount counts those with answers I have not seen (the 我的 badge).</summary>
        JObject MyQuestions(Req r)
        {
            var mine = State.Questions.Where(q => q.CreatedBy == r.Student.StudentId).ToList();
            return Ok(new JObject
            {
                ["questions"] = QuestionPage(r, mine, (q, o) => o["isViewAnwser"] = !HasUnseen(q)),
                ["notViewCount"] = mine.Count(HasUnseen),
            });
        }

        /// <summary>The question (on the first page, counting a view) and one page of its answers, the adopted
        /// one first. The asker opening it has seen its answers.</summary>
        JObject QuestionDetail(Req r)
        {
            var q = FindQuestion(r.Int("sysId"));
            if (q == null) return Err("问题不存在");
            int me = r.Student.StudentId, start = r.Int("pageStart");
            var d = new JObject
            {
                ["answers"] = new JArray(q.Answers.OrderByDescending(a => a.SysId == q.AdoptAnswerId).ThenBy(a => a.CreatedAt).Skip(start).Take(QuestionPageSize).Select(a =>
                {
                    var by = State.Student(a.CreatedBy) ?? new Student();
                    var o = new JObject
                    {
                        ["sysId"] = a.SysId, ["thumbFile"] = r.Url(by.ThumbFile), ["createdByFullname"] = by.RealName ?? "", ["createdAt"] = a.CreatedAt ?? "",
                        ["body"] = a.Body ?? "", ["recommendCount"] = a.RecommendedBy.Count, ["disagreeCount"] = a.DisagreedBy.Count,
                    };
                    if (a.InformedBy.Contains(me)) o["informByECode"] = r.Student.LoginId;
                    return o;
                })),
            };
            if (q.CreatedBy == me) q.Answers.ForEach(a => a.SeenByAsker = true);
            if (start > 0) return Ok(d); // later pages: answers only, the page keeps what the first told it
            q.ViewCount++;
            var qo = QuestionJson(r, q);
            qo["isMyQuestion"] = q.CreatedBy == me;
            if (q.AdoptAnswerId != 0) { qo["adoptAnswerId"] = q.AdoptAnswerId; qo["evaluate"] = q.Evaluate ?? ""; }
            d["question"] = qo;
            return Ok(d);
        }

        /// <summary>A new question (no sysId) or an edit of one's own.</summary>
        JObject SaveQuestion(Req r)
        {
            if (string.IsNullOrWhiteSpace(r["question"])) return Err("请输入问题");
            var q = r["sysId"] == null ? null : FindQuestion(r.Int("sysId"));
            if (r["sysId"] != null && (q == null || q.CreatedBy != r.Student.StudentId)) return Err("问题不存在");
            if (q == null) State.Questions.Add(q = new Question { SysId = State.NewId(), CreatedBy = r.Student.StudentId, CreatedAt = Now() });
            q.Text = r["question"];
            q.Kind = r["kindTitle"];
            return Ok(null, "提问成功");
        }

        JObject SaveAnswer(Req r)
        {
            var q = FindQuestion(r.Int("sysId"));
            if (q == null) return Err("问题不存在");
            if (string.IsNullOrWhiteSpace(r["body"])) return Err("请输入回答");
            q.Answers.Add(new Answer { SysId = State.NewId(), CreatedBy = r.Student.StudentId, Body = r["body"], CreatedAt = Now(), SeenByAsker = q.CreatedBy == r.Student.StudentId });
            return Ok(null, "回答成功");
        }

        JObject Inform(List<int> informedBy, Req r)
        {
            if (informedBy == null) return Err("记录不存在");
            if (!informedBy.Contains(r.Student.StudentId)) informedBy.Add(r.Student.StudentId);
            return Ok(null, "举报成功");
        }

        /// <summary>点赞 (up) or 差评: one vote of either kind per student and answer.</summary>
        JObject Vote(Req r, bool up)
        {
            var a = FindAnswer(r.Int("answerId"));
            if (a == null) return Err("回答不存在");
            int me = r.Student.StudentId;
            if (a.RecommendedBy.Contains(me) || a.DisagreedBy.Contains(me)) return Err("您已评价过该回答");
            (up ? a.RecommendedBy : a.DisagreedBy).Add(me);
            return Ok(null, up ? "点赞成功" : "差评成功");
        }

        /// <summary>The asker picks the best answer of an unsolved question, with an evaluation.</summary>
        JObject AdoptAnswer(Req r)
        {
            var q = FindQuestion(r.Int("questionId"));
            if (q == null || q.Answers.All(a => a.SysId != r.Int("answerId"))) return Err("回答不存在");
            if (q.CreatedBy != r.Student.StudentId) return Err("只有提问者可以选择最佳答案");
            if (q.AdoptAnswerId != 0) return Err("该问题已有最佳答案");
            q.AdoptAnswerId = r.Int("answerId");
            q.Evaluate = r["evaluateBody"] ?? "";
            return Ok(null, "已选为最佳答案");
        }

        JObject FavorKnowledge(Req r)
        {
            var q = FindQuestion(r.Int("knowledgeId"));
            if (q == null) return Err("问题不存在");
            return Favor(r.Student, 3, q.SysId);
        }
    }
}
