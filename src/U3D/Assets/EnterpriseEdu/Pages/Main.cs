/*
 * Builds the main learning page and its slide-out side menu from two server calls. The constructor
 * fetches the student summary and keeps it, with the student id and name, in static fields. It
 * then calls Flush, which clears Body, lays out course, navigation and forum tiles, and ends with
 * 百花谈, which fetches centre data, fills the course counts and adds a grid of forum items. Last,
 * InitMenu rebuilds the menu from the summary. OnActive repeats the summary fetch and both
 * rebuilds, but studentId and realName are set only in the constructor. The two course-count
 * labels are fields that every rebuild reuses.
 */
using System;



using UnityEngine;



using U3D.Assets.Framework;

using U3D.Assets.Framework.UserControl;

using U3D.Assets.Other;



namespace U3D.Assets.EnterpriseEdu.Pages

{
	class Main : Three

	{

		/// <summary>
		/// Shared by every instance; InitMenu reads the summary through its parameter, and OnActive
		/// overwrites it without updating studentId or realName.
		/// </summary>
		public static LitJson.JsonData sudentSummary=null;

		public static int studentId=0;

		public static string realName=string.Empty;





		/// <summary>
		/// One menu per page, toggled by the title button and closed first by OnBack.
		/// </summary>
		AutoHideMenu menu=new AutoHideMenu(0.666f);



		public Main():base("学习")

		{

			this.SetTitleLeftButton(Resource.EnterpriseEdu.个人中心_菜单按钮,()=>

			                        {

				menu.Hiden=!menu.Hiden;

			});

			// The menu is attached to the page rather than to Body, so the Body.Controls.Clear in
			// Flush leaves it in place.
			this.AddChild(menu);

			// The casts below expect data.studentId to hold an integer and data.realName a string.
			sudentSummary= API.appStudentSummary();

			studentId=(int)sudentSummary["data"]["studentId"];

			realName=(string)sudentSummary["data"]["realName"];

			// Flush runs before InitMenu, so Body's size and position are set by the time InitMenu
			// copies them onto the menu.
			Flush();

			InitMenu(Body,menu,sudentSummary);

		}

		/// <summary>
		/// Always returns true: the first back press only hides an open menu, and a later press
		/// shows the exit confirmation.
		/// </summary>
		public override bool OnBack()

		{

			if(!menu.Hiden)

			{

				menu.Hiden=true;

				return true;

			}

			Exit();

			return true;

		}

		/// <summary>
		/// Static and idempotent: it clears the menu's controls and rebuilds everything, so
		/// OnActive can call it again without duplicating rows. The layout runs from a 360-high
		/// header with the avatar, name and organisation, through groups of items split by a 1px
		/// line, a 40px gap and another 1px line, down to an 80px blank at the bottom.
		/// </summary>
		public static void InitMenu(Container Body,AutoHideMenu menu,LitJson.JsonData sudentSummary)

		{

			menu.Height=Body.Height;

			menu.Y=Body.Y;

			menu.BackgroundImage=null;

			menu.Controls.Clear();

			FlowLayoutPanel mp=new FlowLayoutPanel();

			mp.DockStype=DockStype.Full;

			mp.BackgroundImage=Resource.EnterpriseEdu.菜单_白透明背景;

			menu.AddChild(mp);



			LitJson.JsonData data=sudentSummary;

			mp.InternalOffset=new Rect(0,0,0,0);

			{

				Panel p=new Panel();

				p.Width=p.Height=360;

				p.DockStype=DockStype.Horizontal;

				p.BackGroundColor=Toolkit.GetColor(16119285);

				{

					Button head=new Button();

					head.Width=300;

					head.Height=300;

					head.X=210;

					head.Y=30;

					// The avatar is loaded from the summary's thumbnail URL and is used for both
					// button states.
					head.normal=head.active=Toolkit.GetTextureFromUrl(data["data"]["thumbFile"].ToString());

					head.OnClick=()=>

					{

						// The closure captures the summary passed to this call, so the name and
						// texture handed to ModifyInfo come from the last menu rebuild.
						new ModifyInfo(data["data"]["realName"].ToString(),head.normal);

					};

					// Overlay one pixel larger on each side than the avatar and added after it, so
					// it is drawn on top. It uses the header's background colour and shares the
					// avatar's click handler, so a click on either opens ModifyInfo.
					Button cover=new Button();

					cover.Width=302;

					cover.Height=302;

					cover.X=209;

					cover.Y=29;

					cover.normal=cover.active=Toolkit.GetRound(150,0,p.BackGroundColor,Color.clear);

					cover.OnClick=head.OnClick;

					p.AddChild(head);

					p.AddChild(cover);

				}

				mp.AddChild(p);

				Label l1=new Label();

				l1.Text=data["data"]["realName"].ToString();

				l1.TextHorizontalAlign=TextHorizontalAlign.Center;

				l1.TextVerticalAlign=TextVerticalAlign.Middle;

				l1.FontSize=Configure.字体大小5;

				l1.ForeColor=Configure.颜色5;

				l1.Height=l1.FontSize+GDI.Padding*2;

				l1.DockStype=DockStype.Horizontal;

				mp.AddChild(l1);

				Label l2=new Label();

				l2.Text=data["data"]["ownerOrgTitle"].ToString();

				l2.TextHorizontalAlign=TextHorizontalAlign.Center;

				l2.TextVerticalAlign=TextVerticalAlign.Middle;

				l2.FontSize=Configure.字体大小2;

				l2.ForeColor=Configure.颜色5;

				l2.Height=l2.FontSize+GDI.Padding*2;

				l2.DockStype=DockStype.Horizontal;



				mp.AddChild(l2);

				// Grey at 60% alpha, shared by every divider line in the menu.
				Color color=Color.gray;

				color.a=0.6f;

				{

					ImageBox tt=new ImageBox();

					tt.DockStype=DockStype.Horizontal;

					tt.Height=1;

					tt.Image=GDI.GetSingleColorTexture(color);

					mp.AddChild(tt);

				}

				BuildMenuItem(menu,mp,Resource.EnterpriseEdu.菜单_01,"签到",()=>

				              {

					LitJson.JsonData dd= API.appAttend();

					// The points message appears only when both data and data.deltaPoint are
					// present; otherwise the check-in gives no feedback.
					if(dd["data"]!=null&&dd["data"]["deltaPoint"]!=null)

						MessageBox.Show((string)dd["data"]["deltaPoint"]);

				});

				BuildMenuItem(menu,mp,Resource.EnterpriseEdu.菜单_03,"知道",()=>

				              {

					new Knowledge();

				});

				BuildMenuItem(menu,mp,Resource.EnterpriseEdu.菜单_02,"统计",()=>{new Statistics();});

				{

					// A 1px line, a 40px blank and another 1px line together form one group
					// separator; each is as wide as mp is at this point.
					ImageBox tt=new ImageBox();

					tt.Width=mp.Width;

					tt.Image=GDI.GetSingleColorTexture(color);

					tt.Height=1;

					mp.AddChild(tt);

				}

				{

					ImageBox tt=new ImageBox();

					tt.Width=mp.Width;

					tt.Image=null;

					tt.Height=40;

					mp.AddChild(tt);

				}

				{

					ImageBox tt=new ImageBox();

					tt.Width=mp.Width;

					tt.Image=GDI.GetSingleColorTexture(color);

					tt.Height=1;

					mp.AddChild(tt);

				}

				BuildMenuItem(menu,mp,Resource.EnterpriseEdu.菜单_07,"我的收藏",()=>{new CollectedCourseList();});

				

				BuildMenuItem(menu,mp,Resource.EnterpriseEdu.菜单_04,"我的证书",()=>

				              {

					new Certificate();

				});

				BuildMenuItem(menu,mp,Resource.EnterpriseEdu.菜单_05,"我的帐户",()=>{new Account();});

				BuildMenuItem(menu,mp,Resource.EnterpriseEdu.菜单_06,"反馈建议",()=>{new FeekBack();});



				{

					ImageBox tt=new ImageBox();

					tt.Width=mp.Width;

					tt.Image=GDI.GetSingleColorTexture(color);

					tt.Height=1;

					mp.AddChild(tt);

				}

				{

					ImageBox tt=new ImageBox();

					tt.Width=mp.Width;

					tt.Image=null;

					tt.Height=40;

					mp.AddChild(tt);

				}

				{

					ImageBox tt=new ImageBox();

					tt.Width=mp.Width;

					tt.Image=GDI.GetSingleColorTexture(color);

					tt.Height=1;

					mp.AddChild(tt);

				}

				BuildMenuItem(menu,mp,Resource.EnterpriseEdu.菜单_11,"修改密码",()=>

				              {

					new ModifyPwd();

				});

				BuildMenuItem(menu,mp,Resource.EnterpriseEdu.菜单_12,"安全问题",()=>

				              {

					new ModifyQA();

				});

				{

					ImageBox tt=new ImageBox();

					tt.Width=mp.Width;

					tt.Image=GDI.GetSingleColorTexture(color);

					tt.Height=1;

					mp.AddChild(tt);

				}

				{

					ImageBox tt=new ImageBox();

					tt.Width=mp.Width;

					tt.Image=null;

					tt.Height=40;

					mp.AddChild(tt);

				}

				{

					ImageBox tt=new ImageBox();

					tt.Width=mp.Width;

					tt.Image=GDI.GetSingleColorTexture(color);

					tt.Height=1;

					mp.AddChild(tt);

				}

				// Uses the same confirmation flow as the back button.
				BuildMenuItem(menu,mp,Resource.EnterpriseEdu.个人中心_退出,"退出",()=>Exit());

				{

					ImageBox tt=new ImageBox();

					tt.Width=mp.Width;

					tt.Image=null;

					tt.Height=80;

					mp.AddChild(tt);

				}

			}

		}



		/// <summary>
		/// Asks for confirmation first and acts only inside SetDone. Logoff errors are swallowed so
		/// that a failed server call still leads back to login. The UI switch runs through
		/// InvokeInMainThread, and GDI.Active reuses an existing Login page, creating one only when
		/// none is found.
		/// </summary>
		public static void Exit()

		{

			MessageBox.Show("是否要退出？",true).SetDone(()=>

			                                        {

				try

				{

					API.appStudentLogOff();

				}

				catch{}

				GDI.InvokeInMainThread(()=>

				                         {

					Login user=null;

					GDI.Active(ref user);

					if(user==null)user=new Login();

				});

			});

		}

		/// <summary>
		/// Each activation refetches the summary and rebuilds the menu and then Body before handing
		/// over to the base class.
		/// </summary>
		public override void OnActive()

		{

			sudentSummary=API.appStudentSummary();

			InitMenu(Body,menu,sudentSummary);

			Flush();

			base.OnActive();

		}



		/// <summary>
		/// Rebuilds Body from scratch, with a flow panel starting at Y=100. With Body.Width 1080,
		/// each course panel is (1080-4)/2 = 538 wide and 269 high, its icon is 269 square, and its
		/// caption starts at x=269.
		/// </summary>
		void Flush()

		{

			Body.Controls.Clear();



			FlowLayoutPanel pp=new FlowLayoutPanel();

			pp.X=0;

			pp.Y=100;

			pp.Width=Body.Width;

			pp.AutoHeight=true;

			pp.GridSize=1;

			Body.AddChild(pp);



			// These labels survive across rebuilds, so they are detached from the previous panel
			// before being added to the new ones, which keeps each label under a single parent.
			selectiveCount.Parent=null;

			electiveCount.Parent=null;

			{



				Panel p=new Panel();

				p.Width=(Body.Width-4)/2;

				p.Height=p.Width/2;

				p.OnClick=()=>

				{

					// Updates the notice state for the same key that is tagged on this panel's
					// icon, then opens the course list with true; the other panel passes false.
					Notize.Update("electiveMaxId");

					new MySource(true);

				};

				ImageBox icon=new ImageBox();

				icon.Width=icon.Height=p.Width/2;

				icon.Style=ImageStyle.居中;

				icon.Image=Resource.EnterpriseEdu.个人中心_我的课程图标1;

				icon.X=icon.Y=0;

				icon.Tag=Notize.BuidTag("electiveMaxId");

				p.AddChild(icon);



				Label tip=new Label();

				tip.Width=p.Width/2;

				tip.Height=Configure.字体大小6+GDI.Padding;

				tip.X=icon.Width;

				tip.Y=60;

				tip.Text="必修课";

				tip.ForeColor=Configure.颜色5;

				tip.FontSize=Configure.字体大小6;

				tip.TextVerticalAlign=TextVerticalAlign.Middle;

				tip.TextHorizontalAlign=TextHorizontalAlign.Left;

				p.AddChild(tip);



				electiveCount.Width=p.Width/2;

				electiveCount.Height=Configure.字体大小2+10;

				electiveCount.X=icon.Width+5;

				electiveCount.Y=tip.Y+tip.Height+GDI.Padding;

				// Placeholder text; 百花谈 overwrites it with the server count at the end of Flush.
				electiveCount.Text="0门在读";

				electiveCount.ForeColor=Configure.颜色3;

				electiveCount.FontSize=Configure.字体大小2;

				electiveCount.TextVerticalAlign=TextVerticalAlign.Middle;

				electiveCount.TextHorizontalAlign=TextHorizontalAlign.Left;

				p.AddChild(electiveCount);



				pp.AddChild(p);

			}



			{

				Panel p=new Panel();

				p.Width=(Body.Width-4)/2;

				p.Height=p.Width/2;

				p.OnClick=()=>

				{

					Notize.Update("selectiveMaxId");

					new MySource(false);

				};

				var icon=new ImageBox();

				icon.Width=icon.Height=p.Width/2;

				icon.Style=ImageStyle.居中;

				icon.Image=Resource.EnterpriseEdu.个人中心_我的课程图标2;

				icon.X=icon.Y=0;

				icon.Tag=Notize.BuidTag("selectiveMaxId");

				p.AddChild(icon);



				Label tip=new Label();

				tip.Width=p.Width/2;

				tip.Height=Configure.字体大小6+GDI.Padding;

				tip.X=icon.Width;

				tip.Y=60;

				tip.Text="选修课";

				tip.ForeColor=Configure.颜色5;

				tip.FontSize=Configure.字体大小6;

				tip.TextVerticalAlign=TextVerticalAlign.Middle;

				tip.TextHorizontalAlign=TextHorizontalAlign.Left;

				p.AddChild(tip);



				selectiveCount.Width=p.Width/2;

				selectiveCount.Height=Configure.字体大小2+10;

				selectiveCount.X=icon.Width+5;

				selectiveCount.Y=tip.Y+tip.Height+GDI.Padding;

				selectiveCount.Text="0门在读";

				selectiveCount.ForeColor=Configure.颜色3;

				selectiveCount.FontSize=Configure.字体大小2;

				selectiveCount.TextVerticalAlign=TextVerticalAlign.Middle;

				selectiveCount.TextHorizontalAlign=TextHorizontalAlign.Left;

				p.AddChild(selectiveCount);



				pp.AddChild(p);



			}
			{
				// Four tiles share the row: with pp.Width 1080 each is (1080-8)/4 = 268 wide and
				// 240 high.
				Container image=BuildImageTitle(Resource.EnterpriseEdu.个人中心_排行,"在江湖",Configure.字体大小4,Configure.颜色5,(pp.Width-2*4)/4,240);
				image.OnClick=()=>
				{
					new Ranking();
				};
				pp.AddChild(image);
			}

			{

				Container image=BuildImageTitle(Resource.EnterpriseEdu.个人中心_统计,"统计",Configure.字体大小4,Configure.颜色5,(pp.Width-2*4)/4,240);

				image.OnClick=()=>

				{

					new MyRank();

				};

				pp.AddChild(image);

			}

			{

				Container image=BuildImageTitle(Resource.EnterpriseEdu.个人中心_企业课,"发现",Configure.字体大小4,Configure.颜色5,(pp.Width-2*4)/4,240);

				image.OnClick=()=>

				{

					new Found();

				};

				pp.AddChild(image);

			}

			{

				Container image=BuildImageTitle(Resource.EnterpriseEdu.个人中心_平台课,"知道",Configure.字体大小4,Configure.颜色5,(pp.Width-2*4)/4,240);

				image.OnClick=()=>

				{

					new Knowledge();

				};

				// The knowledgeCount notice tag goes on the tile's first child, which assumes
				// BuildImageTitle adds that child first.
				image.Controls[0].Tag=Notize.BuidTag("knowledgeCount");

				pp.AddChild(image);

			}



			{

				// A 75px white strip and then a 16px tinted band separate the tiles from the
				// recommendation header.
				ImageBox scoll=new ImageBox();

				scoll.Width=pp.Width;

				scoll.Image=GDI.GetSingleColorTexture(Color.white);

				scoll.Height=75;

				pp.AddChild(scoll);

			}

			{

				ImageBox scoll=new ImageBox();

				scoll.Width=pp.Width;

				scoll.Image=GDI.GetSingleColorTexture(Toolkit.GetColor(16119289));

				scoll.Height=16;

				pp.AddChild(scoll);



			}

			{

				ImageBox tt=new ImageBox();

				tt.Width=5;

				tt.Image=GDI.GetSingleColorTexture(Configure.颜色7);

				tt.DockStype=DockStype.Left;

				// An 80x148 white block whose 5px accent bar is docked left and inset by the
				// panel's InternalOffset, giving the header's left marker.
				Panel p=new Panel();

				p.Width=80;

				p.Height=148;

				p.BackGroundColor=Color.white;

				p.InternalOffset=new UnityEngine.Rect(35,40,0,45);

				p.AddChild(tt);

				pp.AddChild(p);

			}

			{

				Label t=new Label();

				// The header widths add up to 20 less than Body: with Body.Width 1080 they are 80
				// + 490 + 455 + 35 = 1060.
				t.Width=(Body.Width-100)/2;

				t.Height=148;

				t.Text="小鸟推荐";

				t.TextHorizontalAlign=TextHorizontalAlign.Left;

				t.TextVerticalAlign=TextVerticalAlign.Middle;

				t.FontSize=Configure.字体大小5;



				t.ForeColor=Configure.颜色5;

				pp.AddChild(t);



			}

			{

				Button t=new Button();

				t.Width=(Body.Width-170)/2;

				t.Height=148;

				t.Text="更多";

				// Brings an existing Forum page forward if there is one. Only when none exists
				// does it create Forum(2) and close this page; the ">>" button below does the
				// same.
				t.OnClick=()=>

				{

					Forum f=null;

					GDI.Active(ref f);

					if(f==null)

					{

						f=new Forum(2);

						Close();

					}

				};

				t.TextHorizontalAlign=TextHorizontalAlign.Right;

				t.TextVerticalAlign=TextVerticalAlign.Middle;

				t.FontSize=Configure.字体大小2;



				t.ForeColor=Configure.颜色7;

				pp.AddChild(t);



			}

			{

				Button t=new Button();

				t.Width=35;

				t.Height=148;

				t.Text=">>";

				t.OnClick=()=>

				{

					Forum f=null;

					GDI.Active(ref f);

					if(f==null)

					{

						f=new Forum(2);

						Close();

					}

				};

				t.TextHorizontalAlign=TextHorizontalAlign.Left;

				t.TextVerticalAlign=TextVerticalAlign.Middle;

				t.FontSize=Configure.字体大小1;



				t.ForeColor=Configure.颜色7;

				pp.AddChild(t);



			}



			{

				ImageBox tt=new ImageBox();

				// Added straight to Body with a fixed 1080 width, below the flow panel, instead of
				// inside it.
				tt.Width=1080;

				tt.Image=GDI.GetSingleColorTexture(Toolkit.GetColor(16119285));

				tt.Height=1;

				Body.AddChild(tt);



			}





			// Called last so the forum grid is added to Body after the flow panel, and so the
			// course-count labels get their server values after layout.
			百花谈();







		}

		

		#region 百花谈

		

		/// <summary>
		/// Same 540x300 size as a filled item, so a missing entry keeps the grid cells aligned.
		/// </summary>
		public Control BuildEmptyForumItem()

		{

			Panel pp=new Panel();

			pp.X=pp.Y=0;

			pp.Height=300;

			pp.Width=540;

			pp.ScrollStyle=ScrollStyle.Bound;

			

			return pp;

		}

		/// <summary>
		/// A 540x300 card: the cover image fills it, and a 54-high strip from y=248 carries the
		/// title, reply count and view count. Counts of 999 or more show as "999+".
		/// </summary>
		public Control BuildForumItem(string iconurl,int id,string title,Color forecolor,int views,int gradeCount)

		{

			Panel pp=new Panel();

			pp.X=pp.Y=0;

			pp.Height=300;

			pp.Width=540;

			pp.ScrollStyle=ScrollStyle.Bound;

			int maxcount=999;

			var viewCount=new Label();

			// Viewing bumps the local view count held in viewCount.Tag before the post opens; for
			// example, a count of 5 becomes 6. Once the Tag reaches 999, further clicks leave it
			// unchanged.
			pp.OnClick=()=>

			{

				int count=(int)viewCount.Tag;

				if(count<maxcount)

				{

					count=count+1;

					viewCount.Tag=count;

					viewCount.Text=viewCount.Tag.ToString();

				}

				Forum.OpenFlower("小鸟推荐",id);

			};

			

			ImageBox icon=new ImageBox();

			icon.Width=pp.Width;

			icon.X=0;

			icon.Y=0;

			icon.Image=Toolkit.GetTextureFromUrl(iconurl);

			icon.Height=300;

			icon.Width=540;

			icon.Style=ImageStyle.保持比例切割;

			pp.AddChild(icon);

			

			ImageBox label=new ImageBox();

			label.X=0;

			label.Y=248;

			label.Image=GDI.GetSingleColorTexture(Toolkit.GetColor(0xD0FFFFFFU));

			label.Height=54;

			label.Width=540;

			label.Style=ImageStyle.拉伸;

			pp.AddChild(label);

			

			Label t1=new Label();

			t1.Width=270;

			t1.Height=52;

			t1.X=30;

			t1.Y=252;

			t1.Text=title;

			t1.ForeColor=forecolor;

			t1.FontSize=Configure.字体大小2;

			t1.TextVerticalAlign=TextVerticalAlign.Middle;

			t1.TextHorizontalAlign=TextHorizontalAlign.Left;

			pp.AddChild(t1);

			

			ImageBox file=new ImageBox();

			file.Width=28;

			file.Height=48;

			file.X=320;

			file.Style=ImageStyle.保持比例居中;

			file.Y=t1.Y-2;

			file.Image=Resource.EnterpriseEdu.百花谈_fankui_number;

			pp.AddChild(file);

			Label replyFile=new Label();



			replyFile.FontSize=Configure.字体大小1;

			replyFile.ForeColor=Configure.颜色3;

			replyFile.Width=200;

			replyFile.Height=48;

			replyFile.Y=t1.Y+2;

			replyFile.X=file.X+file.Width+6;

			replyFile.TextVerticalAlign=TextVerticalAlign.Middle;

			replyFile.TextHorizontalAlign=TextHorizontalAlign.Left;

			replyFile.WordWarp=false;

			replyFile.AutoSize=true;



			replyFile.Text=gradeCount.ToString();

			if(gradeCount>=maxcount)

			{

				replyFile.Text=maxcount+"+";

			}

			replyFile.Height=replyFile.FontSize+GDI.Padding;

			pp.AddChild(replyFile);



			ImageBox view=new ImageBox();

			view.Width=36;

			view.Height=48;

			view.X=410;

			view.Style=ImageStyle.保持比例居中;

			view.Y=t1.Y;

			view.Image=Resource.EnterpriseEdu.个人中心_浏览量;

			pp.AddChild(view);







			viewCount.FontSize=Configure.字体大小1;

			viewCount.ForeColor=Configure.颜色3;

			viewCount.Width=200;

			viewCount.Height=48;

			viewCount.Y=t1.Y+2;

			viewCount.X=view.X+view.Width+4;

			viewCount.TextVerticalAlign=TextVerticalAlign.Middle;

			viewCount.TextHorizontalAlign=TextHorizontalAlign.Left;

			viewCount.WordWarp=false;

			viewCount.AutoSize=true;



			viewCount.Text=views.ToString();

			// The Tag keeps the raw integer for the click handler, even when the text shows the
			// capped form.
			viewCount.Tag=views;

			if(views>=maxcount)

			{

				viewCount.Text=maxcount+"+";

			}

			viewCount.Height=viewCount.FontSize+GDI.Padding;

			pp.AddChild(viewCount);



			return pp;

		}

		/// <summary>
		/// Fetches the student-centre data and spreads it out: the ads file path, the knowledge
		/// count, the optional course max ids and the two course counts. It then adds one
		/// two-column row per wemedia key, three rows in all, and a null entry in a row gets an
		/// empty cell.
		/// </summary>
		void 百花谈()

		{

			LitJson.JsonData data=API.appStudentCenter();

			var view=new TableGridView(2);

			view.DockStype=DockStype.Horizontal;

			view.AutoHeight=true;

			view.GridColor=Configure.颜色8;

			view.GridSize=0;

			view.Padding=0;



			Configure.streamAdsFile=(string)data["data"]["streamAdsFile"];

			Notize.SetCount("knowledgeCount",(int)data["data"]["knowledgeCount"]);

			// The max ids are optional in the response, so each is set only when it is present;
			// the counts are read without a check.
			if(data["data"]["electiveMaxId"]!=null)

				Notize.SetMaxId("electiveMaxId",(int)data["data"]["electiveMaxId"]);

			if(data["data"]["selectiveMaxId"]!=null)

				Notize.SetMaxId("selectiveMaxId",(int)data["data"]["selectiveMaxId"]);



			selectiveCount.Text= data["data"]["selectiveCount"].ToString()+"门在读";

			electiveCount.Text=data["data"]["electiveCount"].ToString()+"门在读";

			string[] wemediaKeys=new string[]{"corp_wemedia","gov_wemedia","bird_wemedia"};

			foreach(var k in wemediaKeys)

			{

				view.AddControlLine(

					data["data"][k][0]!=null?BuildForumItem(

						(string)data["data"][k][0]["cover"],

						(int)data["data"][k][0]["sysId"],

						(string)data["data"][k][0]["title"],Configure.颜色4,(int)data["data"][k][0]["viewCount"],(int)data["data"][k][0]["gradeCount"]):BuildEmptyForumItem(),

					data["data"][k][1]!=null?BuildForumItem(

						(string)data["data"][k][1]["cover"],

						(int)data["data"][k][1]["sysId"],

						(string)data["data"][k][1]["title"],Configure.颜色4,(int)data["data"][k][1]["viewCount"],(int)data["data"][k][1]["gradeCount"]):BuildEmptyForumItem()





					);



			}

			Body.AddChild(view);



		}

		#endregion

		

		/// <summary>
		/// Created once per page and reused by every Flush, which is why Flush detaches them before
		/// re-adding.
		/// </summary>
		Label selectiveCount=new Label();

		Label electiveCount=new Label();

		#region

		/// <summary>
		/// Adds one clickable 140-high row to pp. The 80px icon sits at x=170 and y=(140-80)/2 =
		/// 30, and the label starts at x=280 and spans the rest of the menu's width. The whole row
		/// runs the given action.
		/// </summary>
		static void BuildMenuItem(AutoHideMenu menu,Container pp,TextureObj icon,string context,Action a)

		{

			Panel line=new Panel();

			line.Height=140;

			line.DockStype=DockStype.Horizontal;

			line.OnClick=a;

			pp.AddChild(line);

			

			ImageBox aboutIcon=new ImageBox();

			aboutIcon.Width=80;

			aboutIcon.Height=80;

			aboutIcon.X=170;

			aboutIcon.Y=(line.Height-aboutIcon.Height)/2;

			aboutIcon.Style=ImageStyle.居中;

			aboutIcon.Image=icon;

			line.AddChild(aboutIcon);

			

			Label about=new Label();

			about.Text=context;

			about.Height=aboutIcon.Height;

			about.X=aboutIcon.X+aboutIcon.Width+30;

			about.Y=aboutIcon.Y;

			about.Width=menu.Width-about.X;

			about.FontSize=Configure.字体大小6;

			about.ForeColor=Configure.颜色3;

			about.TextHorizontalAlign=TextHorizontalAlign.Left;

			about.TextVerticalAlign=TextVerticalAlign.Middle;

			line.AddChild(about);

		}

		#endregion



	}



}
