// Stand-in for the education server: the 江湖 chat groups and their members (IMMgr, IMGroup, GroupMember).
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace EduServer
{
    public partial class Server
    {
        void RegisterImApi()
        {
            routes["getStudentIMGroup.stu"] = r => Ok(new JObject
            {
                ["info"] = new JArray(GroupsOf(r.Student.StudentId).Select(g => new JObject { ["groupId"] = g.GroupId, ["groupTitle"] = g.GroupTitle })),
            });
            routes["getGroupMember.stu"] = GroupMembers;
        }

        /// <summary>The groups a student is a member of.</summary>
        IEnumerable<ImGroup> GroupsOf(int studentId)
        {
            return State.ImGroups.Where(g => g.Members.Any(m => m.PersonId == studentId));
        }

        /// <summary>getGroupMember.stu?groupId=: every member with the thumb of the student behind it.</summary>
        JObject GroupMembers(Req r)
        {
            var g = GroupsOf(r.Student.StudentId).FirstOrDefault(x => x.GroupId == r.Int("groupId"));
            if (g == null) return Err("您不是该群成员");
            return Ok(new JObject
            {
                ["info"] = new JArray(g.Members.Select(m =>
                {
                    var o = new JObject { ["memberId"] = m.MemberId, ["personId"] = m.PersonId, ["nickname"] = m.Nickname ?? "", ["thumb"] = r.Url(State.Student(m.PersonId)?.ThumbFile) };
                    if (m.RankTitle != null) o["rankTitle"] = m.RankTitle;
                    return o;
                })),
            });
        }
    }
}
