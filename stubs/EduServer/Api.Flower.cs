// Stand-in for the education server: the posts ("flowers") of 百花谈 and 知识库 — lists, reading, closing, and
// createFlowerV2, which turns a finished /EduUp/ upload into a post.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Text;
using Newtonsoft.Json.Linq;

namespace EduServer
{
    public partial class Server
    {
        /// <summary>Rows a list page holds; the reply's pageStart is where the next page starts.</summary>
        public const int FlowerPageSize = 5;
        /// <summary>Categories in the client's API.EnumFlowerCategory order; the index is the badge key (Notize).</summary>
        static readonly string[] FlowerCategories = { "bird", "corp_culture", "industry_news", "procedure", "student", "contest", "self", "governing" };

        void RegisterFlowerApi()
        {
            foreach (var kv in new Dictionary<string, string> { { "Student", "student" }, { "Contest", "contest" }, { "Bird", "bird" },
                { "Culture", "corp_culture" }, { "News", "industry_news" }, { "Procedure", "procedure" } })
            {
                var cat = kv.Value;
                routes["appFlower" + kv.Key + ".stu"] = r => FlowerList(r, Array.IndexOf(FlowerCategories, cat).ToString(), p => p.Category == cat);
            }
            routes["appFlowerSelf.stu"] = r => FlowerList(r, "6", p => p.CreatedBy == r.Student.StudentId);
            routes["appFlowerGoverning.stu"] = r => FlowerList(r, "7_" + r.Int("govId"), p => p.Category == "governing" && p.GovId == r.Int("govId"));
            routes["appViewFlower.stu"] = ViewFlower;
            routes["closeFlowerV2.stu"] = CloseFlower;
            routes["createFlowerV2.stu"] = CreateFlower;
        }

        /// <summary>One page of open posts, newest first (orderByPublish=True) or most viewed first, with the
        /// newest flowerId of each category for the badges, and the badge key (cat) and newest flowerId (maxId)
        /// of the tab's category, which marks that tab's badge as seen.</summary>
        JObject FlowerList(Req r, string key, Func<Post, bool> which)
        {
            var open = State.Posts.Where(p => !p.Closed && which(p));
            open = r["orderByPublish"] == "False" ? open.OrderByDescending(p => p.ViewCount).ThenByDescending(p => p.FlowerId)
                : open.OrderByDescending(p => p.ActivatedOn).ThenByDescending(p => p.FlowerId);
            int start = Math.Max(0, r.Int("pageStart"));
            var page = open.Skip(start).Take(FlowerPageSize).ToList();
            var max = new JArray();
            for (int i = 0; i < FlowerCategories.Length; i++)
                foreach (var g in State.Posts.Where(p => !p.Closed && p.Category == FlowerCategories[i]).GroupBy(p => i == 7 ? "7_" + p.GovId : i.ToString()))
                    max.Add(new JObject { ["cat"] = g.Key, ["maxId"] = g.Max(p => p.FlowerId) });
            return Ok(new JObject
            {
                ["pageStart"] = start + page.Count,
                ["info"] = new JArray(page.Select(p => new JObject
                {
                    ["flowerId"] = p.FlowerId, ["flowerTitle"] = p.FlowerTitle ?? "", ["cover"] = r.Url(p.Cover), ["viewCount"] = p.ViewCount,
                    ["gradeCount"] = p.GradeCount, ["activatedOn"] = p.ActivatedOn ?? "", ["createdByName"] = p.CreatedByName ?? "",
                })),
                ["flowerMax"] = max,
                ["cat"] = key,
                ["maxId"] = max.Where(m => (string)m["cat"] == key).Select(m => (int)m["maxId"]).DefaultIfEmpty(0).Max(),
            });
        }

        Post OpenPost(Req r) { return State.Posts.FirstOrDefault(p => p.FlowerId == r.Int("flowerId") && !p.Closed); }

        /// <summary>Counts the view and gives the post's page with its counters.</summary>
        JObject ViewFlower(Req r)
        {
            var p = OpenPost(r);
            if (p == null) return Err("帖子不存在或已关闭");
            p.ViewCount++;
            var path = p.Url ?? WebPath + "flower/" + p.FlowerId + ".htm";
            if (p.Url == null)
            {
                string t = SecurityElement.Escape(p.FlowerTitle ?? "");
                PutFile(path, "index.htm", Encoding.UTF8.GetBytes("<html><head><meta charset=\"utf-8\"><title>" + t + "</title></head><body><h1>"
                    + t + "</h1><p>" + SecurityElement.Escape(p.Body ?? "") + "</p></body></html>"));
            }
            return Ok(new JObject
            {
                ["url"] = r.Url(path), ["viewCount"] = p.ViewCount, ["commentsCount"] = 0, ["relateCount"] = p.GradeCount,
                ["neutralCount"] = 0, ["uselessCount"] = 0, ["canGrade"] = p.CreatedBy == r.Student.StudentId ? 0 : 1,
            });
        }

        /// <summary>Closes one of the student's own posts; the reason is required and under 100 characters.</summary>
        JObject CloseFlower(Req r)
        {
            var p = OpenPost(r);
            if (p == null || p.CreatedBy != r.Student.StudentId) return Err("只能关闭自己的帖子");
            var why = r["annotation"] ?? "";
            if (why.Length < 1 || why.Length > 100) return Err("原因长度应为1到100个字");
            p.Closed = true;
            p.CloseReason = why;
            return Ok(null, "关闭成功");
        }

        /// <summary>createFlowerV2.stu?u=guid: the upload's title.txt ("org\ntitle"), index.html and pictures become a
        /// 身边事 post of the student, served under /EduWeb/flower/guid/; the cover is the picture named at beginBigFile.</summary>
        JObject CreateFlower(Req r)
        {
            BigUpload u;
            if (r["u"] == null || !BigUploads.TryGetValue(r["u"], out u) || u.StudentId != r.Student.StudentId) return Err("上传任务不存在");
            if (!u.Complete) return Err("上传未完成");
            var files = u.Files();
            var title = files.FirstOrDefault(f => f.Key == "title.txt").Value;
            if (title == null || !files.Any(f => f.Key == "index.html")) return Err("缺少标题或正文");
            var lines = Encoding.UTF8.GetString(title).Split('\n');
            var dir = WebPath + "flower/" + u.Guid + "/";
            if (State.Posts.Any(p => p.Url == dir + "index.html")) return Err("已经发布");
            foreach (var f in files) PutFile(dir + f.Key, f.Key, f.Value);
            var p = new Post
            {
                FlowerId = State.NewId(), Category = "student", FlowerTitle = lines[lines.Length - 1].Trim(), Org = lines.Length > 1 ? lines[0].Trim() : "",
                Cover = string.IsNullOrEmpty(u.Title) ? "" : dir + u.Title, Url = dir + "index.html", CreatedBy = u.StudentId,
                CreatedByName = r.Student.RealName, ActivatedOn = Now(),
            };
            State.Posts.Add(p);
            return Ok(new JObject { ["flowerId"] = p.FlowerId }, "发布成功");
        }
    }
}
