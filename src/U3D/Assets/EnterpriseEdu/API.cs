/*
 * Wraps the server's student-facing HTTP endpoints in one static method per call. Each method
 * joins Configure.URL, Configure.Path and an endpoint name. It then sends a GET with a formatted
 * query string, or a POST whose form fields go into a string-keyed dictionary, and returns the
 * parsed JsonData untouched. Callers read the result fields themselves. Login is the only method
 * that inspects the response: it shows a message box and can start a download or open a page. No
 * state is shared between calls except the values read from Configure.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using U3D.Assets.Other;
using U3D.Assets.Framework.UserControl;
using U3D.Assets.Framework;


namespace U3D.Assets.EnterpriseEdu
{
    /// <summary>
    /// Holds no fields, so every method can be called in any order. Any session or login state must
    /// live inside Service or on the server.
    /// </summary>
    internal class API
    {
        #region ENUM
        /// <summary>
        /// Explicit integer values pin each category to a fixed number, so casts to and from int
        /// stay stable if members are reordered. Each member pairs by name with one of the
        /// appFlower listing methods in the garden region: corp_culture with appFlowerCulture,
        /// industry_news with appFlowerNews, and so on.
        /// </summary>
        public enum EnumFlowerCategory : int
        {
            /// <summary>话题</summary>
            bird = 0, // 话题
            /// <summary>集体文化</summary>
            corp_culture = 1, // 集体文化
            /// <summary>行业新闻</summary>
            industry_news = 2, // 行业新闻
            /// <summary>实务教程</summary>
            procedure = 3, // 实务教程
            /// <summary>网友分享</summary>
            student = 4,// 网友分享
            /// <summary>竞赛平台</summary>
            contest = 5, // 竞赛平台
            /// <summary>个人文化</summary>
            self = 6, // 个人文化
            /// <summary>主管领导</summary>
            governing = 7, // 主管领导
        }
        #endregion


        /// <summary>
        /// Every member is static, so an instance carries nothing and constructing one has no
        /// effect.
        /// </summary>
        public API()
        {
            
        }

        /// <summary>
        /// 登录API
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="pwd"></param>
        /// <returns></returns>
        public static bool Login(string uid, string pwd)
        {
            // Keys are added once each. A repeated key would make Dictionary.Add throw before any
            // request is sent.
            Dictionary<string, object> p = new Dictionary<string, object>();
            p.Add("loginId", uid);
            p.Add("passWord", pwd);
            p.Add("deviceKey", "YOUR_DEVICE_KEY");
            // The OS type and the app version go with the credentials, so the server can answer an
            // outdated or unsupported client through the err or warn fields handled below.
            p.Add("deviceType", U3D.Assets.Other.Toolkit.GetOSType());
            p.Add("ver", Configure.Version);
            // This is the only call in the class that uses the three-argument WebServicePost,
            // passing false. Every other POST uses the two-argument form. The endpoint also ends
            // in .htm instead of the .stu used by most calls.
            JsonData result = Service.WebServicePost(Configure.URL + Configure.Path + "appStudentLoginAct.htm", p, false);
            // An err field means a failed login. The message is shown and the method reports false
            // to its caller.
            if (result["err"] != null)
            {
                // The download or open-page step sits inside the SetDone callback. It therefore
                // runs only when the message box signals done, not before the false below is
                // returned. The lambda captures result, so url is read at that later moment.
                MessageBox.Show((string)result["err"], true)
                    .SetDone(() =>
                    {
                        // Without a url field the box just closes and nothing else happens.
                        if (result["url"] != null)
                        {
                            // The cast requires the url field to hold a JSON string.
                            string fullurl = (string)result["url"];
                            // The test lowers the whole URL first, so a link ending in ".APK"
                            // still matches. That link is downloaded through Platform.Download to
                            // a file named update.apk. Any other link, for example one ending in
                            // ".html", is opened in the browser instead.
                            if (fullurl.ToLower().EndsWith(".apk"))
                                Platform.Download(fullurl, "update.apk");
                            else
                                U3D.Assets.Framework.GDI.InvokeInMainThread(
                                    () => Application.OpenURL(fullurl));
                        }
                    });
                // Returns at once after showing the box. The caller learns of the failure before
                // the user has dismissed the message.
                return false;
            }
            else
                if (result["warn"] != null)
                {
                    // A warn field is shown with the same url handling as err, but it does not
                    // block the login: control falls through to return true.
                    MessageBox.Show((string)result["warn"], true)
                        .SetDone(() =>
                        {
                            if (result["url"] != null)
                            {
                                string fullurl = (string)result["url"];
                                if (fullurl.ToLower().EndsWith(".apk"))
                                    Platform.Download(fullurl, "update.apk");
                                else
                                    U3D.Assets.Framework.GDI.InvokeInMainThread(
                                        () => Application.OpenURL(fullurl));
                            }
                        });
                }
            // Reached when there is no err field, whether or not a warn was shown.
            return true;
        }


        /// <summary>
        /// API获取个人的课程列表
        /// </summary>
        /// <returns></returns>
        public static JsonData appMyLesson()
        {
            // Passes false as the second WebServiceGet argument, unlike most GET wrappers here,
            // which pass true.
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + "appMyLesson.stu", false);
            return result;
        }

        /// <summary>
        /// API获取个人主页信息
        /// </summary>
        /// <returns></returns>
        public static JsonData appStudentCenter()
        {
            // A plain GET with no parameters, returning the server's JSON as is.
            return Service.WebServiceGet(Configure.URL + Configure.Path + "appStudentCenter.stu", true);
        }

        /// <summary>
        /// API判断用户是否需要填写调查问卷
        /// </summary>
        /// <returns></returns>
        public static JsonData appCourseSurveyForm(int lessonId)
        {
            // lessonId is formatted in decimal into the query. For example, 42 gives
            // "appCourseSurveyForm.stu?lessonId=42".
            return Service.WebServiceGet(Configure.URL + Configure.Path + String.Format("appCourseSurveyForm.stu?lessonId={0}", lessonId), true);
        }

        /// <summary>
        /// API获取主课程树一级目录
        /// 2016-04 修改为 课程分类
        /// </summary>
        /// <param name="iscorp"></param>
        /// <returns></returns>
        public static JsonData appRootCatalog(bool iscorp)
        {
            // String.Format writes a bool as "True" or "False", so appRootCatalog(true) sends
            // "isCorp=True" with a capital T.
            return Service.WebServiceGet(Configure.URL + Configure.Path + String.Format("appRootCatalog.stu?isCorp={0}", iscorp), true);
        }

        /// <summary>
        /// API获取主课程树 课程分类
        /// </summary>
        /// <param name="isCorp"></param>
        /// <returns></returns>
        public static JsonData appCatalogByOrg(bool isCorp)
        {
            // Same query shape as appRootCatalog, but against a different endpoint. isCorp is
            // again rendered as "True" or "False".
            return Service.WebServiceGet(Configure.URL + Configure.Path + String.Format("appCatalogByOrg.stu?isCorp={0}", isCorp), true);
        }

        /// <summary>
        /// API网购课程目录获取
        /// </summary>
        /// <returns></returns>
        public static JsonData appCatalogCourse(int catalogId, int pageStart)
        {
            // Placeholder order follows the format string, not the parameter list.
            // appCatalogCourse(7, 20) sends "pageStart=20&catalogId=7".
            return Service.WebServiceGet(Configure.URL + Configure.Path + String.Format("appCatalogCourse.stu?pageStart={0}&catalogId={1}", pageStart, catalogId), true);
        }

        /// <summary>
        /// API主课程树非根目录信息
        /// </summary>
        /// <returns></returns>
        public static JsonData appOtherCatalog(string parenteCode, int level)
        {
            // The indices are swapped relative to the arguments: {1} takes parenteCode and {0}
            // takes level. appOtherCatalog("A1", 2) yields "parentCatalogCode=A1&itemLevel=2". The
            // code string is inserted as is, without URL encoding.
            return Service.WebServiceGet(Configure.URL + Configure.Path + String.Format("appOtherCatalog.stu?parentCatalogCode={1}&itemLevel={0}", level, parenteCode), true);
        }

        /// <summary>
        /// API通过品名获取课程列表
        /// </summary>
        /// <param name="parenteCode">叶子节点</param>
        /// <returns></returns>
        public static JsonData appCourseByCatalog(string parenteCode)
        {
            // parenteCode is inserted into the query verbatim, so characters such as & or spaces
            // in it would change the query.
            return Service.WebServiceGet(Configure.URL + Configure.Path + String.Format("appCourseByCatalog.stu?catalogCode={0}", parenteCode), true);
        }


        /// <summary>
        /// API课程详细信息
        /// </summary>
        /// <param name="courseId"></param>
        /// <returns></returns>
        public static JsonData appCourseInfo(int courseId)
        {
            // The decimal courseId is appended as the only query parameter.
            return Service.WebServiceGet(Configure.URL + Configure.Path + String.Format("appCourseInfo.stu?courseId={0}", courseId), true);
        }

        /// <summary>
        /// API打开个人信息及我的学习數據
        /// </summary>
        /// <returns></returns>
        public static JsonData appStudentSummary()
        {
            // A parameterless GET. The result object is returned without any inspection.
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + "appStudentSummary.stu", true);
            return result;
        }

        /// <summary>
        /// API保存答题单
        /// </summary>
        /// <param name="assessName">答题单名称</param>
        /// <param name="domainId">課程編號lessonId/測驗編號examId/知識測驗題組知識å編號knowledgeId </param>
        /// <param name="domainType">课程、测试、知识一问一答类型</param>
        /// <param name="startedAt">开始作答</param>
        /// <param name="exam">答题单信息JSON格式{"fb":"样例数据2","lr:"","mr:"","radio1":"3","checkbox1":"3,4,5","textarea1":"答案"}									</param>
        /// <returns>返回提示信息</returns>
        public static JsonData appSaveAnswerSheet(string assessName, int domainId, int domainType, string startedAt, string exam)
        {
            // Every value is sent as a string, so the integer ids are converted with ToString
            // before being added.
            Dictionary<string, object> p = new Dictionary<string, object>();
            p.Add("assessTitle", assessName);
            p.Add("domainId", domainId.ToString());
            p.Add("domainType", domainType.ToString());
            // Each hyphen in startedAt is replaced with an underscore, so a "yyyy-MM-dd" value
            // becomes "yyyy_MM_dd". The same underscore date form is built elsewhere in this
            // class. A null startedAt throws here, before the request is made.
            p.Add("startedAt", startedAt.Replace("-","_"));
            // exam is passed through as a single JSON text field. It is neither parsed nor checked
            // here.
            p.Add("exam", exam);
            // Two-argument POST, as used for every form submission except Login.
            JsonData result = Service.WebServicePost(Configure.URL + Configure.Path + "appSaveAnswerSheet.stu", p);
            return result;
        }

        /// <summary>
        /// 如果没有问卷参数，传0，如果有，则选中的问卷id,以逗号隔开，
        /// 调查表选项前加 û的标记，标识最终的问卷调查选项是来自于哪个原有调查表的选项
        /// </summary>
        /// <param name="praiseJson"></param>
        /// <returns></returns>
        public static JsonData appSaveSurvey(string praiseJson)
        {
            Dictionary<string, object> p = new Dictionary<string, object>();
            // The whole survey selection travels as one opaque string field. No validation or
            // splitting happens on the client side.
            p.Add("praiseJson", praiseJson);
            JsonData result = Service.WebServicePost(Configure.URL + Configure.Path + "appSaveSurvey.stu", p);
            return result;
        }

        /// <summary>
        /// 2014-12-21 调整需求：返回当前课件播放帧之前连续的薄弱画面中最先的画面，播放器根据当前播放帧 判断该帧是否在薄弱画面内，如果是，
        ///            播放器跳转到指定的开始播放画面，如果否，不跳转。 播放器跳转到指定帧播放后，如发生标记重新开始点播，则按照传给播放器的参数进行点播。  
        /// </summary>
        /// <returns></returns>
        public static JsonData appStartVideo(int courseId, int framestart, int framelength)
        {
            // The base URL and endpoint are joined first, and the combined text then serves as the
            // format template. The three integers fill frameStart, frameLength and courseId in
            // that template.
            JsonData result = Service.WebServiceGet(String.Format(Configure.URL + Configure.Path + "appStartVideo.stu?courseId={0}&frameStart={1}&frameLength={2}", courseId, framestart, framelength), true);
            return result;
        }

        /// <summary>
        /// API修改登录密码
        /// </summary>
        /// <param name="userPwd"></param>
        /// <param name="newUserPwd"></param>
        /// <returns></returns>
        public static JsonData appSaveStudentModifyPwd(string userPwd, string newUserPwd)
        {
            // Both the current and the new password are sent in the same POST. The server, not
            // this method, decides whether the change succeeds.
            Dictionary<string, object> p = new Dictionary<string, object>();
            p.Add("newUserPwd", newUserPwd);
            p.Add("userPwd", userPwd);
            JsonData result = Service.WebServicePost(Configure.URL + Configure.Path + "appSaveStudentModifyPwd.stu", p);
            return result;

        }

        #region 个人信息类
        public static JsonData appStudentInfoEditDict()
        {
            // A parameterless GET. It supplies the choices used when editing personal details.
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + "appStudentInfoEditDict.stu",true);
            return result; 
        }

        /// <summary>
        /// API修改密保问题
        /// </summary>
        /// <param name="pwd"></param>
        /// <param name="securityQuestion"></param>
        /// <param name="securityQuestionAnswer"></param>
        /// <returns></returns>
        public static JsonData appSaveStudentModifySecurityQ(string pwd, string securityQuestion, string securityQuestionAnswer)
        {
            // The password is sent alongside the security question and answer, so the server can
            // verify the user before storing them.
            Dictionary<string, object> p = new Dictionary<string, object>();
            p.Add("pwd", pwd);
            p.Add("securityQuestion", securityQuestion);
            p.Add("securityQuestionAnswer", securityQuestionAnswer); 
            JsonData result = Service.WebServicePost(Configure.URL + Configure.Path + "appSaveStudentModifySecurityQ.stu", p);
            return result;

        }

        #endregion

        #region 学习相关操作

        /// <summary>
        /// The lesson id travels as a form field in a POST rather than in the query string.
        /// </summary>
        public static JsonData appNextStudy(int lessonId)
        {
            Dictionary<string, object> p = new Dictionary<string, object>();
            p.Add("lessonId", lessonId.ToString());
            string url = Configure.URL + Configure.Path + "appNextStudy.stu";
            JsonData result = Service.WebServicePost(url, p);
            return result;
        }

        /// <summary>
        /// GET with courseId in the query string. The response is returned unchanged.
        /// </summary>
        public static JsonData appStartExam(int courseId)
        {
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + String.Format("appStartExam.stu?courseId={0}", courseId), true);
            return result;
        }

        /// <summary>
        /// Query parameter name is coursewareId. The value is sent in decimal.
        /// </summary>
        public static JsonData appStartHomework(int coursewareId)
        {
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + String.Format("appStartHomework.stu?coursewareId={0}", coursewareId), true);
            return result;
        }

        /// <summary>
        /// Same coursewareId query shape as appStartHomework, against the chapters endpoint.
        /// </summary>
        public static JsonData appStudyChapters(int coursewareId)
        {
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + String.Format("appStudyChapters.stu?coursewareId={0}", coursewareId), true);
            return result;
        }

        /// <summary>
        /// API沒有課件是上下架，暫用此介面替代
        /// </summary>
        /// <param name="lectureId"></param>
        /// <returns></returns>
        public static JsonData appStudyBookmarks(int lectureId)
        {
            // Despite the bookmark name, the only input is a lectureId placed in the query string.
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + String.Format("appStudyBookmarks.stu?lectureId={0}", lectureId), true);
            return result;
        }

        public static JsonData appStudyNotes(int lectureId)
        {
            // Same lectureId query shape as appStudyBookmarks, against the notes endpoint.
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + String.Format("appStudyNotes.stu?lectureId={0}", lectureId), true);
            return result;
        }

        public static JsonData appCoursewareMaterial(int coursewareId)
        {
            // GET keyed by coursewareId. The server's JSON comes back as is.
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + String.Format("appCoursewareMaterial.stu?coursewareId={0}", coursewareId), true);
            return result;
        }

        public static JsonData appAttend()
        {
            // A POST with an empty form dictionary. The endpoint takes no client-side fields, and
            // the request itself is the action.
            JsonData result = Service.WebServicePost(Configure.URL + Configure.Path + "appAttend.stu", new Dictionary<string, object>());
            return result;
        }

        public static JsonData appDeleteStudyBookmark(int lectureBookmarkId)
        {
            // The id rides in the query string, while the POST body is an empty dictionary.
            JsonData result = Service.WebServicePost(Configure.URL + Configure.Path + String.Format("appDeleteStudyBookmark.stu?lectureBookmarkId={0}", lectureBookmarkId), new Dictionary<string, object>());
            return result;
        }

        public static JsonData appDeleteStudyNotes(int lectureNotesId)
        {
            // Same pattern as the bookmark delete: the id goes in the query and the form body is
            // empty.
            JsonData result = Service.WebServicePost(Configure.URL + Configure.Path + String.Format("appDeleteStudyNotes.stu?lectureNotesId={0}", lectureNotesId), new Dictionary<string, object>());
            return result;
        }

        public static JsonData appUpdateStudyBookmark(int lectureBookmarkId, string title)
        {
            // Unlike the delete calls, the id here goes into the form body together with the new
            // title.
            Dictionary<string, object> p = new Dictionary<string, object>();
            p.Add("lectureBookmarkId", lectureBookmarkId.ToString());
            p.Add("title", title);
            JsonData result = Service.WebServicePost(Configure.URL + Configure.Path + "appUpdateStudyBookmark.stu", p);
            return result;
        }

        public static JsonData appCreateStudyNotes(int lectureId, string body)
        {
            // A new note is tied to its lecture through lectureId. body is sent as is.
            Dictionary<string, object> p = new Dictionary<string, object>();
            p.Add("lectureId", lectureId.ToString());
            p.Add("body", body);
            JsonData result = Service.WebServicePost(Configure.URL + Configure.Path + "appCreateStudyNotes.stu", p);
            return result;
        }

        public static JsonData appUpdateStudyNotes(int lectureNotesId, string body)
        {
            // Updates reference the note's own lectureNotesId rather than the lecture.
            Dictionary<string, object> p = new Dictionary<string, object>();
            p.Add("lectureNotesId", lectureNotesId.ToString());
            p.Add("body", body);
            JsonData result = Service.WebServicePost(Configure.URL + Configure.Path + "appUpdateStudyNotes.stu", p);
            return result;
        }

        /// <summary>
        /// 连续播放指定课程的快照片段，haveRightReview证明剩余次数大于0，lastEndDate为上次复习结束时间，endDate为结束时间，nowDate 开始时间
        /// </summary>
        /// <param name="lessonId"></param>
        /// <param name="bookmarkId"></param>
        /// <returns></returns>
        public static JsonData appPlayBookmark(int lessonId, int bookmarkId)
        {
            // The format indices are reversed against the argument list. appPlayBookmark(5, 9)
            // produces "lessonId=5&bookmarkId=9", because {0} takes bookmarkId and {1} takes
            // lessonId.
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + String.Format("appPlayBookmark.stu?lessonId={1}&bookmarkId={0}", bookmarkId, lessonId), true);
            return result;
        }

        /// <summary>
        /// 连续播放指定章节的快照片段，haveRightReview证明剩余次数大于0，lastEndDate为上次复习结束时间，endDate为结束时间，nowDate 开始时间
        /// </summary>
        /// <param name="chapterId"></param>
        /// <param name="lessonId"></param>
        /// <returns></returns>
        public static JsonData appPlayChapter(int chapterId, int lessonId)
        {
            // Here the indices follow the argument order. chapterId 3 and lessonId 5 give
            // "chapterId=3&lessonId=5".
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + String.Format("appPlayChapter.stu?chapterId={0}&lessonId={1}", chapterId, lessonId), true);
            return result;
        }


        #endregion

        /// <summary>
        /// API个人信息编辑页面
        /// </summary>
        /// <returns></returns>
        public static JsonData appStudentInfoEdit()
        {
            // A parameterless GET that loads the current personal details for editing.
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + "appStudentInfoEdit.stu", true);
            return result;
        }

        /// <summary>
        /// API保存个人信息
        /// </summary>
        /// <param name="birthday">出生日期yyyyMMdd　日期将转换成格式yyyy_MM_dd</param>
        /// <param name="degreeSchool">学历毕业学校名称</param>
        /// <param name="degreeTitle">学历title（史学士／经济学士）</param>
        /// <param name="firstName">名</param> 
        /// <param name="gender">性别（0=女性，1=男性）</param>
        /// <param name="homeAddress">家庭地址(门牌号)</param>
        /// <param name="homePostCode">家庭地址邮政编号</param>
        /// <param name="homeRegionCode">家庭地址城市code</param>
        /// <param name="jobTitle">职务</param>
        /// <param name="lastName">姓</param>
        /// <param name="orgAddress">公司地址(门牌号)</param>
        /// <param name="orgName">公司名称</param>
        /// <param name="orgPostCode">公司地址邮政编号</param>
        /// <param name="orgRegionCode">公司地址城市code</param>
        /// <param name="profRankId">资历Id</param>
        /// <param name="specialtyIds">专职品目IDs</param>
        /// <param name="userOtherPhone">其他电话</param>
        /// <param name="userQq">qq号码</param>
        /// <param name="userWechat">微信号</param>
        /// <returns></returns>
        public static JsonData appSaveStudentInfoEdit(
            DateTime birthday,
            string degreeSchool,
            string degreeTitle,
            string firstName,
            int gender,
            string homeAddress,
            string homePostCode,
            string homeRegionCode,
            string jobTitle,
            string lastName,
            string orgAddress,
            string orgName,
            string orgPostCode,
            string orgRegionCode,
            int profRankId, 
            IEnumerable<int> specialtyIds,
            string userOtherPhone,
            string userQq,
            string userWechat
            )
        {
            // Field names must match the keys the server's edit handler expects. The same endpoint
            // is also fed by appSaveStudentInfoEditNew with a different key set.
            Dictionary<string, object> p = new Dictionary<string, object>();
            // The date becomes year_MM_dd with a two-digit month and day. Month 3 and day 7 become
            // "03" and "07". The year has no fixed width, unlike the D4 used in
            // appStudentPayments.
            string bir = String.Format("{0}_{1:D2}_{2:D2}",
                birthday.Year,birthday.Month,birthday.Day);
            p.Add("birthday", bir);
            p.Add("degreeSchool", degreeSchool);
            p.Add("degreeTitle", degreeTitle);
            // gender and profRankId are integers turned into decimal text, because every value in
            // the form dictionary is a string.
            p.Add("gender", gender.ToString());
            p.Add("homeAddress", homeAddress);
            p.Add("homePostCode", homePostCode);
            p.Add("homeRegionCode", homeRegionCode);
            p.Add("jobTitle", jobTitle);
            p.Add("orgAddress", orgAddress);
            p.Add("orgName", orgName);
            p.Add("orgPostCode", orgPostCode);
            p.Add("orgRegionCode", orgRegionCode);
            p.Add("profRankId", profRankId.ToString());
            p.Add("userOtherPhone", userOtherPhone);
            p.Add("userQq", userQq);
            p.Add("userWechat", userWechat);
            // specialtyIds is copied into a List and then an array for
            // LANNONIAWebClient.ListArgument. A null sequence throws in the List constructor
            // before any request goes out. The key carries a trailing "[]", marking it as a list
            // field.
            p.Add("specialtyIds[]", LANNONIAWebClient.ListArgument<int>(new List<int>(specialtyIds).ToArray()));
            p.Add("firstName", firstName);
            p.Add("lastName", lastName);

            // Posts to appSaveStudentInfoEdit.stu, the same endpoint as appSaveStudentInfoEditNew,
            // with this method's field set.
            JsonData result = Service.WebServicePost(Configure.URL + Configure.Path + "appSaveStudentInfoEdit.stu", p);
            return result;
        }

        /// <summary>
        /// 新改版 个人信息编辑
        /// </summary>
        /// <param name="birthday"></param>
        /// <param name="degreeSchool"></param>
        /// <param name="degreeTitle"></param>
        /// <param name="gender"></param>
        /// <param name="homeAddress"></param>
        /// <param name="homePostCode"></param>
        /// <param name="homeRegionCode"></param>
        /// <param name="orgAddress"></param>
        /// <param name="orgPostCode"></param>
        /// <param name="otherPhone"></param>
        /// <param name="userQq"></param>
        /// <param name="userWechat"></param>
        /// <param name="userFax"></param>
        /// <returns></returns>
        public static JsonData appSaveStudentInfoEditNew(
            DateTime birthday,
            string degreeSchool,
            string degreeTitle,
            int gender,
            string homeAddress,
            string homePostCode,
            string homeRegionCode,
            string orgAddress,
            string orgPostCode,
            string otherPhone,
            string userQq,
            string userWechat,
            string userFax
            )
        {
            // Shares the endpoint with appSaveStudentInfoEdit but sends a different set of keys.
            // It uses otherPhone instead of userOtherPhone, adds userFax, and omits names, job,
            // organisation name, rank and specialties.
            Dictionary<string, object> p = new Dictionary<string, object>();
            // Same year_MM_dd construction as the older edit method, with zero-padded month and
            // day.
            string bir = String.Format("{0}_{1:D2}_{2:D2}",
                birthday.Year, birthday.Month, birthday.Day);
            p.Add("birthday", bir);
            p.Add("degreeSchool", degreeSchool);
            p.Add("degreeTitle", degreeTitle);
            p.Add("gender", gender.ToString());
            p.Add("homeAddress", homeAddress);
            p.Add("homePostCode", homePostCode);
            p.Add("homeRegionCode", homeRegionCode);
            p.Add("orgAddress", orgAddress);
            p.Add("orgPostCode", orgPostCode);
            p.Add("otherPhone", otherPhone);
            p.Add("userQq", userQq);
            p.Add("userWechat", userWechat);
            p.Add("userFax", userFax);
 

            // Only the fields added above are submitted to the shared endpoint.
            JsonData result = Service.WebServicePost(Configure.URL + Configure.Path + "appSaveStudentInfoEdit.stu", p);
            return result;
        }

        /// <summary>
        /// API获取下级地区
        /// </summary>
        /// <param name="parentId"></param>
        /// <returns></returns>
        public static JsonData appGetRegionForParentId(string parentId)
        {
            // The parent code is sent as fatherCode, without encoding. This endpoint ends in .htm
            // instead of .stu.
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + String.Format("appGetRegionForParentId.htm?fatherCode={0}", parentId), true);
            return result;
        }

        /// <summary>
        /// API立即购买课程时验证
        /// </summary>
        /// <returns></returns>
        public static JsonData appVerifyBuyCourse(int courseId)
        {
            // A pre-purchase check. It only reads from the server and sends no payment data.
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + String.Format("appVerifyBuyCourse.stu?courseId={0}", courseId), true);
            return result;
        }

        /// <summary>
        /// API开始播放课件
        /// </summary>
        /// <param name="courseId"></param>
        /// <returns></returns>
        public static JsonData appTryVideo(int courseId)
        {
            // The id is joined by plain string concatenation rather than String.Format. 12 gives
            // "appTryVideo.stu?courseId=12".
            string url=Configure.URL + Configure.Path + "appTryVideo.stu?courseId=" + courseId;
            JsonData result = Service.WebServiceGet(url,true);
            return result;
        }

        /// <summary>
        /// API加密文件名和ID信息
        /// </summary>
        /// <param name="coursewareId"></param>
        /// <returns></returns>
        public static string appEncodeVideoFilename(int coursewareId)
        {
            // The only wrapper returning a string. It uses WebServiceGetString, so the response is
            // never parsed as JSON. The id text is passed through Toolkit.EncodeArgument before
            // being placed in usageId, and the joined URL text is used as the format template.
            return Service.WebServiceGetString(String.Format(Configure.URL + Configure.Path + "appEncodeVideoFilename.stu?usageId={0}", Toolkit.EncodeArgument(coursewareId.ToString())));
        }


        #region 购物车部分

        /// <summary>
        /// 登出
        /// </summary>
        /// <returns></returns>
        public static JsonData appStudentLogOff() 
        {
            // The form dictionary stays empty. The log-off request carries no fields of its own.
            Dictionary<string, object> p = new Dictionary<string, object>();
            JsonData result = Service.WebServicePost(Configure.URL + Configure.Path + "appStudentLogOff.stu", p);
            return result;
        }



        /// <summary>
        /// API为网购课程付款返回订单信息
        /// </summary>
        /// <param name="courseId"></param>
        /// <param name="pwd"></param>
        /// <returns></returns>
        public static JsonData appSaveCoursePurchase(int courseId,string pwd) 
        {
            // The password is sent with the course id in the same purchase POST, and the server's
            // order reply is returned untouched.
            Dictionary<string, object> p = new Dictionary<string, object>();
            p.Add("courseId", courseId.ToString());
            p.Add("pwd", pwd);
            JsonData result = Service.WebServicePost(Configure.URL + Configure.Path + "appSaveCoursePurchase.stu", p);
            return result;
        }

        #endregion


        /// <summary>
        /// 小红花-我的小红花获取数据
        /// </summary>
        /// <returns></returns>
        public static JsonData appStudentStatistics()
        {
            // A parameterless GET for the user's flower statistics.
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + "appStudentStatistics.stu", true);

            return result;
        }

        /// <summary>
        /// 小红花-小红花排名数据
        /// </summary>
        /// <returns></returns>
        public static JsonData appStudentRank()
        {
            // A parameterless GET for the ranking list.
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + "appStudentRank.stu", true);
            return result;
        }

        /// <summary>
        /// 小红花-评价功能
        /// </summary>
        /// <returns></returns>
        public static JsonData appCoursePraise(int pageStart, int courseId)
        {
            // Paged by pageStart. appCoursePraise(0, 8) sends "pageStart=0&courseId=8".
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + String.Format("appCoursePraise.stu?pageStart={0}&courseId={1}", pageStart, courseId), true);
            return result;
        }


        /// <summary>
        /// API我的学习沉淀获取数据
        /// </summary>
        /// <param name="pageStart"></param>
        /// <returns></returns>
        public static JsonData appMyFavor(int pageStart)
        {
            // Paged listing. pageStart goes into the query in decimal.
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + String.Format("appMyFavor.stu?pageStart={0}", pageStart), true);
            return result;
        }


        /// <summary>
        /// API本课程收藏我的学习沉淀
        /// </summary>
        /// <param name="courseId"></param>
        /// <returns></returns>
        public static JsonData appFavorCourse(int courseId)
        {
            // Adds a course to the favourites through a POST form field.
            Dictionary<string, object> p = new Dictionary<string, object>();
            p.Add("courseId", courseId.ToString());
            JsonData result = Service.WebServicePost(Configure.URL + Configure.Path + "appFavorCourse.stu", p);
            return result;
        }

        /// <summary>
        /// API本知识收藏我的学习沉淀
        /// </summary>
        /// <param name="knowledgeId"></param>
        /// <returns></returns>
        public static JsonData appFavorKnowledge(int knowledgeId)
        {
            // Same as appFavorCourse, but keyed by knowledgeId.
            Dictionary<string, object> p = new Dictionary<string, object>();
            p.Add("knowledgeId", knowledgeId.ToString());
            JsonData result = Service.WebServicePost(Configure.URL + Configure.Path + "appFavorKnowledge.stu", p);
            return result;
        }

        /// <summary>
        /// API删除收藏信息
        /// </summary>
        /// <param name="favorId"></param>
        /// <returns></returns>
        public static JsonData appDeleteFavor(int favorId)
        {
            // Removal uses the favourite record's own id, not the course or knowledge id.
            Dictionary<string, object> p = new Dictionary<string, object>();
            p.Add("favorId", favorId.ToString());
            JsonData result = Service.WebServicePost(Configure.URL + Configure.Path + "appDeleteFavor.stu", p);
            return result;
        }

        /// <summary>
        /// API移动到选中的课程目录中
        /// </summary>
        /// <returns></returns>
        public static JsonData appMoveLessonToRc(int lessonId)
        {
            // POST carrying only the lesson id as a decimal string.
            Dictionary<string, object> p = new Dictionary<string, object>();
            p.Add("lessonId", lessonId.ToString());
            JsonData result = Service.WebServicePost(Configure.URL + Configure.Path + "appMoveLessonToRc.stu", p);
            return result;
        }



        /// <summary>
        /// API上传图像
        /// HttpRequest:multipart/form-data
        /// </summary>
        /// <param name="buf"></param>
        /// <param name="file"></param>
        /// <returns></returns>
        public static JsonData UploadPhoto(byte[] buf,string file)
        {
            // The image bytes and file name go to WebServiceUpload. The fixed query flags are part
            // of the URL, and this endpoint name has no .stu suffix.
            JsonData result = Service.WebServiceUpload(Configure.URL + Configure.Path + "FileUpload?filetype=2&isstudent=1", buf, file);
            return result;
        }


        #region 个人账务&财务账单查询
        /// <summary>
        /// API账单起始汇总数据（总金额&总余额）
        /// </summary>
        /// <returns></returns>
        public static JsonData appAccountInfo()
        {
            // A parameterless GET for the account summary.
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + "appAccountInfo.stu", true);

            return result;
        }

        /// <summary>
        /// API账务查询条件下拉取值
        /// </summary>
        /// <returns></returns>
        public static JsonData appPaymentKindDict()
        {
            // A parameterless GET for the payment-kind choices.
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + "appPaymentKindDict.stu", true);
            return result;
        }

        /// <summary>
        /// API列表所有数据
        /// </summary>
        /// <returns></returns>
        public static JsonData appStudentPayments(DateTime start, DateTime end, int pageStart)
        {
            Dictionary<string, object> p = new Dictionary<string, object>();
            // Both dates are formatted with a four-digit, zero-padded year and two-digit month and
            // day, joined by underscores. Year 987 would render as "0987".
            p.Add("startOn", String.Format("{0:D4}_{1:D2}_{2:D2}", start.Year, start.Month, start.Day));
            p.Add("endOn", String.Format("{0:D4}_{1:D2}_{2:D2}", end.Year, end.Month, end.Day));
            // pageStart is sent in the form body, not the query.
            p.Add("pageStart", pageStart.ToString());
            JsonData result = Service.WebServicePost(Configure.URL + Configure.Path + "appStudentPayments.stu", p);
            return result;
        }
        #endregion

        #region 意见反馈
        /// <summary>
        /// API意見類型
        /// </summary>
        /// <returns></returns>
        public static JsonData appFeedbackDict()
        {
            // A parameterless GET for the feedback categories.
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + "appFeedbackDict.stu", true);

            return result;
        }


        /// <summary>
        /// API添加意見
        /// </summary>
        /// <returns></returns>
        public static JsonData appCreateFeedback(string dictTitleZh, string body)
        {
            // The category is sent as title text (dictTitleZh), not as an id. Both values are
            // passed unmodified.
            Dictionary<string, object> p = new Dictionary<string, object>();
            p.Add("dictTitleZh", dictTitleZh);
            p.Add("body", body);
            JsonData result = Service.WebServicePost(Configure.URL + Configure.Path + "appCreateFeedback.stu", p);
            return result;
        }


        #endregion


        /// <summary>
        /// API我的课程
        /// </summary>
        /// <param name="isElective"></param>
        /// <param name="pageStart"></param>
        /// <returns></returns>
        public static JsonData appMyLessonRc(int pageStart, bool isElective)
        {
            // The indices are swapped relative to the arguments. appMyLessonRc(2, false) yields
            // "pageStart=2&isElective=False", with the bool capitalised by String.Format.
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + String.Format("appMyLessonRc.stu?pageStart={1}&isElective={0}", isElective, pageStart), true);
            return result;
        }

        #region 花园功能收集


        /// <summary>
        /// API集体文化
        /// </summary>
        /// <param name="orderByPublish"></param>
        /// <param name="pageStart"></param>
        /// <returns></returns>
        public static JsonData appFlowerCulture(bool orderByPublish, int pageStart) 
        {
            // All the appFlower listing methods share this query shape. orderByPublish renders as
            // "True" or "False" and pageStart as decimal; only the endpoint name differs.
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + String.Format("appFlowerCulture.stu?orderByPublish={0}&pageStart={1}", orderByPublish, pageStart), true);
            return result;

        }


        /// <summary>
        /// API行业新闻
        /// </summary>
        /// <param name="orderByPublish"></param>
        /// <param name="pageStart"></param>
        /// <returns></returns>
        public static JsonData appFlowerNews(bool orderByPublish, int pageStart)
        {
            // Same query shape as appFlowerCulture, against the news endpoint.
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + String.Format("appFlowerNews.stu?orderByPublish={0}&pageStart={1}", orderByPublish, pageStart), true);
            return result;

        }

        /// <summary>
        /// API实务教程
        /// </summary>
        /// <param name="orderByPublish"></param>
        /// <param name="pageStart"></param>
        /// <returns></returns>
        public static JsonData appFlowerProcedure(bool orderByPublish, int pageStart)
        {
            // Same query shape as appFlowerCulture, against the procedure endpoint.
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + String.Format("appFlowerProcedure.stu?orderByPublish={0}&pageStart={1}", orderByPublish, pageStart), true);
            return result;

        }


        /// <summary>
        /// API网友分享
        /// </summary>
        /// <param name="orderByPublish"></param>
        /// <param name="pageStart"></param>
        /// <returns></returns>
        public static JsonData appFlowerStudent(bool orderByPublish, int pageStart)
        {
            // Same query shape as appFlowerCulture, against the student endpoint.
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + String.Format("appFlowerStudent.stu?orderByPublish={0}&pageStart={1}", orderByPublish, pageStart), true);
            return result;
        }

        /// <summary>
        /// API竞赛平台
        /// </summary>
        /// <param name="orderByPublish"></param>
        /// <param name="pageStart"></param>
        /// <returns></returns>
        public static JsonData appFlowerContest(bool orderByPublish, int pageStart)
        {
            // Same query shape as appFlowerCulture, against the contest endpoint.
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + String.Format("appFlowerContest.stu?orderByPublish={0}&pageStart={1}", orderByPublish, pageStart), true);
            return result;
        }

        /// <summary>
        /// API话题
        /// </summary>
        /// <param name="orderByPublish"></param>
        /// <param name="pageStart"></param>
        /// <returns></returns>
        public static JsonData appFlowerBird(bool orderByPublish, int pageStart)
        {
            // Same query shape as appFlowerCulture, against the bird endpoint.
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + String.Format("appFlowerBird.stu?orderByPublish={0}&pageStart={1}", orderByPublish, pageStart), true);
            return result;
        }

        /// <summary>
        /// API個人文化
        /// </summary>
        /// <param name="orderByPublish"></param>
        /// <param name="pageStart"></param>
        /// <returns></returns>
        public static JsonData appFlowerSelf(bool orderByPublish, int pageStart)
        {
            // Same query shape as appFlowerCulture, against the self endpoint.
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + String.Format("appFlowerSelf.stu?orderByPublish={0}&pageStart={1}", orderByPublish, pageStart), true);
            return result;
        }

        
        /// <summary>
        /// API主管领导列表
        /// </summary>
        /// <returns></returns>
        public static JsonData appGoverningList()
        {
            // A parameterless GET. It supplies the govId values that appFlowerGoverning takes.
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + "appGoverningList.stu", true);
            return result;
        }


        /// <summary>
        /// API主管领导
        /// </summary>
        /// <param name="govId"></param>
        /// <param name="pageStart"></param>
        /// <returns></returns>
        public static JsonData appFlowerGoverning(int govId, int pageStart)
        {
            // Unlike the other flower listings, this one has no ordering flag. It is keyed by
            // govId with paging.
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + String.Format("appFlowerGoverning.stu?govId={0}&pageStart={1}", govId, pageStart), true);
            return result;
        }


        /// <summary>
        /// API關閉Flower2.0
        /// </summary>
        /// <param name="flowerId"></param>
        /// <param name="annotation"></param>
        /// <returns></returns>
        public static JsonData closeFlowerV2(int flowerId,  string annotation)
        {
            // Closing sends the flower id together with a free-text annotation.
            Dictionary<string, object> p = new Dictionary<string, object>();
            p.Add("flowerId", flowerId.ToString());
            p.Add("annotation", annotation);
            JsonData result = Service.WebServicePost(Configure.URL + Configure.Path + "closeFlowerV2.stu", p);
            return result;
        }

        /// <summary>
        /// API查看Flower
        /// </summary>
        /// <param name="flowerId"></param>
        /// <returns></returns>
        public static JsonData appViewFlower(int flowerId)
        {
            // A view is recorded through a POST with the flower id as the only form field.
            Dictionary<string, object> p = new Dictionary<string, object>();
            p.Add("flowerId", flowerId.ToString());
            JsonData result = Service.WebServicePost(Configure.URL + Configure.Path + "appViewFlower.stu", p);
            return result;
        }


        /// <summary>
        /// API推荐Flower
        /// </summary>
        /// <param name="flowerId"></param>
        /// <returns></returns>
        public static JsonData appRecommendFlower(int flowerId)
        {
            // Same single-field POST as appViewFlower, against the recommend endpoint.
            Dictionary<string, object> p = new Dictionary<string, object>();
            p.Add("flowerId", flowerId.ToString());
            JsonData result = Service.WebServicePost(Configure.URL + Configure.Path + "appRecommendFlower.stu", p);
            return result;
        }


        #endregion

        #region 质询回答功能部分
        /// <summary>
        /// API質詢類型
        /// </summary>
        /// <returns></returns>
        public static JsonData getQuestionDict()
        {
            // A parameterless GET for the question categories.
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + "getQuestionDict.stu", true);

            return result;
        }

        /// <summary>
        /// API質詢質詢列表
        /// </summary>
        /// <param name="hasAdoptAnswer"></param>
        /// <param name="fuzzy"></param>
        /// <param name="pageStart"></param>
        /// <returns></returns>
        public static JsonData getQuestionList(bool hasAdoptAnswer,string fuzzy, int pageStart)
        {
            // All three values go into the form body as strings. hasAdoptAnswer becomes "True" or
            // "False".
            Dictionary<string, object> p = new Dictionary<string, object>();
            p.Add("hasAdoptAnswer", hasAdoptAnswer.ToString());
            // ToString is called on fuzzy, so the caller must pass a non-null string; an empty
            // string is allowed.
            p.Add("fuzzy", fuzzy.ToString());
            p.Add("pageStart", pageStart.ToString());
            JsonData result = Service.WebServicePost(Configure.URL + Configure.Path + "getQuestionList.stu", p);
            return result;

        }

        /// <summary>
        /// API提問者未採納回答
        /// </summary>
        /// <param name="estatus"></param>
        /// <param name="fuzzy"></param>
        /// <param name="pageStart"></param>
        /// <returns></returns>
        public static JsonData getMyQuestionList(int estatus,string fuzzy,int pageStart)
        {
            // estatus is sent as decimal text. The method does not restrict its range.
            Dictionary<string, object> p = new Dictionary<string, object>();
            p.Add("estatus", estatus.ToString());
            // As in getQuestionList, fuzzy must not be null because ToString is called on it.
            p.Add("fuzzy", fuzzy.ToString());
            p.Add("pageStart", pageStart.ToString());
            JsonData result = Service.WebServicePost(Configure.URL + Configure.Path + "getMyQuestionList.stu", p);
            return result;

        }

        /// <summary>
        /// API質詢回答內容列表
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="pageStart"></param>
        /// <returns></returns>
        public static JsonData getQuestionDetail(int sysId, int pageStart)
        {
            // GET paging through a question's answers, keyed by sysId.
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + String.Format("getQuestionDetail.stu?sysId={0}&pageStart={1}", sysId, pageStart), true);
            return result;
        }
       

        /// <summary>
        /// API添加和修改質詢
        /// </summary>
        /// <param name="question">質詢内容</param>
        /// <param name="sysId">質詢ID：数字型質詢ID添加传-1，修改传原始數值</param>
        /// <returns></returns>
        public static JsonData saveQuestion(string question,int sysId,string kindTitle)
        {
            // The same method both creates and edits a question, depending on sysId.
            Dictionary<string, object> p = new Dictionary<string, object>();
            p.Add("question", question);
            // A sysId of -1 leaves the field out entirely, which marks a new question. Any other
            // value, including 0, is sent and so targets an existing question.
            if (sysId != -1)
                p.Add("sysId", sysId.ToString());
            // kindTitle must not be null, since ToString is called on it.
            p.Add("kindTitle", kindTitle.ToString());
            JsonData result = Service.WebServicePost(Configure.URL + Configure.Path + "saveQuestion.stu", p);
            return result;
        }

        /// <summary>
        /// API添加回答
        /// </summary>
        /// <param name="body">回答内容</param>
        /// <param name="sysId">數值ID</param>
        /// <returns></returns>
        public static JsonData saveAnswer(string body, int sysId)
        {
            // sysId here names the question being answered. It is always sent.
            Dictionary<string, object> p = new Dictionary<string, object>();
            p.Add("body", body);
            p.Add("sysId", sysId.ToString());
            JsonData result = Service.WebServicePost(Configure.URL + Configure.Path + "saveAnswer.stu", p);
            return result;
        }

        /// <summary>
        /// API举报质询
        /// </summary> 
        /// <param name="sysId">質詢ID</param>
        /// <returns></returns>
        public static JsonData informQuestion(int sysId)
        {
            // The parameter is named sysId but is sent as questionId in the query.
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + String.Format("informQuestion.stu?questionId={0}", sysId), true);
            return result;
        }

        /// <summary>
        /// API举报回答
        /// </summary> 
        /// <param name="sysId">回答ID</param>
        /// <returns></returns>
        public static JsonData informAnswer(int sysId)
        {
            // The value is sent as answerId in the query string.
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + String.Format("informAnswer.stu?answerId={0}", sysId), true);
            return result;
        }

        /// <summary>
        /// API採用回答
        /// </summary>
        /// <param name="answerId">回答ID</param>
        /// <param name="questionId">質詢ID</param>
        /// <param name="evaluateBody">發表評價内容</param>
        /// <returns></returns>
        public static JsonData choiceAdoptAnswer(int answerId, int questionId, string evaluateBody)
        {
            // Adoption names both the answer and its question, plus the evaluation text, all in
            // one POST.
            Dictionary<string, object> p = new Dictionary<string, object>();
            p.Add("answerId", answerId.ToString());
            p.Add("questionId", questionId.ToString());
            p.Add("evaluateBody", evaluateBody);
            JsonData result = Service.WebServicePost(Configure.URL + Configure.Path + "choiceAdoptAnswer.stu", p);
            return result;
        }

        /// <summary>
        /// API推薦回答
        /// </summary>
        /// <param name="answerId">回答ID</param> 
        /// <returns></returns>
        public static JsonData recommendAnswer(int answerId)
        {
            // A GET carrying only the answer id.
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + String.Format("recommendAnswer.stu?answerId={0}", answerId), true);
            return result;
        }

        /// <summary>
        /// API否決回答
        /// </summary>
        /// <param name="answerId">回答ID</param>
        /// <returns></returns>
        public static JsonData disgreeAnswer(int answerId)
        {
            // Same query shape as recommendAnswer, against the disagree endpoint.
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + String.Format("disgreeAnswer.stu?answerId={0}", answerId), true);
            return result;
        }


        /// <summary>
        /// API创建花蕾
        /// </summary>
        /// <returns></returns>
        public static JsonData createFlowerV2(string guid)
        {
            // The guid argument is posted under the one-letter key "u" and is not checked or
            // altered here.
            Dictionary<string, object> p = new Dictionary<string, object>();
            p.Add("u", guid);
            JsonData result = Service.WebServicePost(Configure.URL + Configure.Path + "createFlowerV2.stu", p);
            return result;
        }
        #endregion


        /// <summary>
        /// 按小红花排名
        /// </summary>
        /// <returns></returns>
        public static JsonData appSortByRank()
        {
            // A parameterless GET.
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + "appSortByRank.stu", true);
            return result;

        }

        #region Character
        /// <summary>
        /// API取得好友群組
        /// </summary>
        /// <returns></returns>
	    public static JsonData getStudentIMGroup()
        {
            // A parameterless GET for the user's chat groups.
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + "getStudentIMGroup.stu", true);
            return result;
        }
        #endregion

        /// <summary>
        /// API讨论区成员
        /// </summary>
        /// <param name="groupId"></param>
        /// <returns></returns>
        public static JsonData getGroupMember(int groupId)
        {
            // The group id travels in the query string.
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + String.Format("getGroupMember.stu?groupId={0}", groupId), true);
            return result;
        }

        #region 在线选课部分
        /// <summary>
        /// API课程Banner
        /// </summary>
        /// <returns></returns>
        public static JsonData appCourseBanner()
        {
            // A parameterless GET for the course banner.
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path+ "appCourseBanner.stu", true);
            return result;
        }

        /// <summary>
        /// API根提瀑布柳 - 推荐度
        /// </summary>
        /// <param name="pageStart"></param>
        /// <returns></returns>
        public static JsonData appRecommendCourseWaterfall(int pageStart)
        {
            // The three waterfall methods differ only in endpoint name. Each is paged by pageStart
            // alone.
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + String.Format("appRecommendCourseWaterfall.stu?pageStart={0}", pageStart), true);
            return result;
        }

        /// <summary>
        /// API根提瀑布柳 -  销售热销度
        /// </summary>
        /// <param name="pageStart"></param>
        /// <returns></returns>
        public static JsonData appBuyCountCourseWaterfall(int pageStart)
        {
            // Same paging shape as appRecommendCourseWaterfall.
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + String.Format("appBuyCountCourseWaterfall.stu?pageStart={0}", pageStart), true);
            return result;
        }


        /// <summary>
        /// API根提瀑布柳 -  最新推荐度
        /// </summary>
        /// <param name="pageStart"></param>
        /// <returns></returns>
        public static JsonData appActivateCourseWaterfall(int pageStart)
        {
            // Same paging shape as appRecommendCourseWaterfall.
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + String.Format("appActivateCourseWaterfall.stu?pageStart={0}", pageStart), true);
            return result;
        }

        /// <summary>
        /// API網購課搜索
        /// </summary>
        /// <param name="courseTitle"></param>
        /// <param name="specialtyId"></param>
        /// <param name="leafCatalogIds"></param>
        /// <param name="dictStampIds"></param>
        /// <param name="pageStart"></param>
        /// <returns></returns>
        public static JsonData appSearchCourse(string courseTitle, int specialtyId, int[] leafCatalogIds, int[] dictStampIds, int pageStart)
        {
            // The title and page are always sent. The other filters are added only when they carry
            // a value.
            Dictionary<string, object> p = new Dictionary<string, object>();
            p.Add("courseTitle", courseTitle);
            p.Add("pageStart", pageStart.ToString());
            // A negative specialtyId leaves the field out, so callers can pass -1 to search every
            // specialty. 0 is still sent.
            if (specialtyId >= 0)
                p.Add("specialtyId", specialtyId.ToString());
            // Null and empty arrays are both skipped, so the server never receives an empty
            // catalog list.
            if (leafCatalogIds != null && leafCatalogIds.Length > 0)
            {
                p.Add("leafCatalogIds[]", LANNONIAWebClient.ListArgument<int>(leafCatalogIds));
            }
            if (dictStampIds != null && dictStampIds.Length > 0)
            {
                // Stamp ids use the same "[]" list form through LANNONIAWebClient.ListArgument as
                // the catalog ids.
                p.Add("dictStampIds[]", LANNONIAWebClient.ListArgument<int>(dictStampIds));
            }
            // POST with only the filters that passed the checks above.
            JsonData result = Service.WebServicePost(Configure.URL + Configure.Path + "appSearchCourse.stu", p);
            return result;

        }


        /// <summary>
        /// API課程搜索中職種字典接口
        /// </summary>
        /// <returns></returns>
        public static JsonData getSpecialtyTocouese()
        {
            // The eStatusMin value is a fixed constant formatted into the query, not a parameter.
            // The endpoint ends in .htm.
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + String.Format("getSpecialtyTocouese.htm?eStatusMin={0}", 2), true);
            return result;
        }


        /// <summary>
        /// appMyReminder  我的消息推送
        /// </summary>
        /// <returns></returns>
        public static JsonData appMyReminder()
        {
            // A parameterless GET for the user's reminders.
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + "appMyReminder.stu", true);
            return result;
        }

        /// <summary>
        /// 我的证书
        /// </summary>
        /// <returns></returns>
        public static JsonData appMyCertificate()
        {
            // A parameterless GET. Like every wrapper here, it returns the server JSON unexamined.
            JsonData result = Service.WebServiceGet(Configure.URL + Configure.Path + "appMyCertificate.stu", true);
            return result;
        }

        #endregion

    }
}
