/*
 * Builds a profile-editing page that fills itself from two synchronous server calls made in the
 * constructor: one returns the student's current values and the other returns the option lists
 * (genders, regions, degrees). Rows are added to Body through the Build* helpers, and each helper
 * returns its input control so the save handler can read it later. Both responses are captured by
 * the option callbacks and by the save handler, so they stay alive for the life of the page. The
 * region picker has three levels and asks the server for the child regions of each level. A
 * separate photo flow uploads a picked image and swaps the head button's texture.
 */
using System;
using System.Collections.Generic;
using System.IO;
using U3D.Assets.Framework;
using U3D.Assets.Framework.UserControl;
using U3D.Assets.Other;
using UnityEngine;

namespace U3D.Assets.EnterpriseEdu.Pages
{
	class ModifyInfo: Two
	{
		/// <summary>
		/// Kept as a field rather than a local so the upload callback in UploadPhoto can replace
		/// its texture after the page is built.
		/// </summary>
		Button head = new Button();
		public ModifyInfo(string name, TextureObj headimage):base("资料修改")
		{
			SetTitleLeftButtonBack();

			// Current profile values; every field below reads from r["data"], and a missing key
			// becomes an empty or default control.
			var r = API.appStudentInfoEdit();

			// Option dictionaries for the gender, region and degree pickers; read only inside the
			// option callbacks.
			var r2 = API.appStudentInfoEditDict();

			Body.InternalOffset = new Rect(32, 32, 32, 32);
			var dummy = new ImageBox ();
			dummy.Width = 340;
			dummy.Height = 200;
			Body.AddChild (dummy);
			head.Width = 300;
			head.Height = 300;
			head.X = 360;
			head.Style = ImageStyle.拉伸;
			head.normal = head.active = headimage;

			head.Text = "点击更换";
			head.FontSize = Configure.字体大小4;
			head.ForeColor = Configure.颜色4;
			head.OnClick = () =>
			{
				UploadPhoto();
			};
			Body.AddChild(head);

			var label = new Label();
			label.Text = name;
			label.TextHorizontalAlign = TextHorizontalAlign.Center;
			label.TextVerticalAlign = TextVerticalAlign.Middle;
			label.FontSize = Configure.字体大小5;
			label.ForeColor = Configure.颜色5;
			label.DockStype = DockStype.Bottom;
			Body.AddChild(label);


			// A missing gender is sent in as 0, so the value is never null and the (int) cast in
			// the callback can run; if no entry has that id, index stays at the 0 that
			// BuildComboItem starts it at. The list maps display text to numeric id, and
			// Dictionary.Add throws if two entries share the same text.
			var gender = BuildComboItem("性别：", r["data"]["gender"] == null ? 0 : (int)r["data"]["gender"], (string text, object value, ref int index) => { 
				var array = new Dictionary<string, object>();

				for (int i = 0; i < r2["data"]["genders"].Count; i++) {
					if ((int)value == (int)r2["data"]["genders"][i]["name"])
					{
						index = i;
					}
					array.Add(r2["data"]["genders"][i]["value"].ToString(), (int)r2["data"]["genders"][i]["name"]);
				}
				return array;
			});
			var birthday = BuildDate ("生日：", r["data"]["birthday"]);
			var orgAddress = BuildEditItem ("单位地址：", r["data"]["orgAddress"]);
			var orgPostCode = BuildEditItem ("单位邮编：", r["data"]["orgPostCode"]);
			var otherPhone = BuildEditItem ("其它手机：", r["data"]["otherPhone"]);
			var qQ = BuildEditItem ("QQ：", r["data"]["qQ"]);
			var wechat = BuildEditItem ("微信：", r["data"]["wechat"]);
			var userFax = BuildEditItem ("办公电话：", r["data"]["userFax"]);

			// A missing region code falls back to "100000". Each of the three callbacks takes the
			// first 2, 4 or 6 digits of the code as its level and sets index to the matching
			// entry.
			var homeRegionCode = BuildMulComboItem ("家庭地址区域：", r["data"]["homeRegionCode"]==null?"100000":(string)r["data"]["homeRegionCode"], 3, new MulComboBox.GetSubList[] {
				new MulComboBox.GetSubList((string text, object value, ref int index) => { 
					var array = new Dictionary<string, object>();
					// Level one matches on the first two digits, so "110105" selects the entry
					// whose eCode is "11".
					var p = value.ToString().Substring(0,2);
					for (int i = 0; i < r2["data"]["AllRegion"].Count; i++) {
						if (p == r2["data"]["AllRegion"][i]["eCode"].ToString())
						{
							index = i;
						}
						array.Add(r2["data"]["AllRegion"][i]["title"].ToString(), r2["data"]["AllRegion"][i]["eCode"].ToString());
					}
					return array;
				}),
				new MulComboBox.GetSubList((string text, object value, ref int index) => { 
					var v = value.ToString();
					var pid = v;
					if(pid.Length>2)
					{
						pid = v.Substring(0, 2);
					}

					if(pid.Length<2)
					{
						pid = pid.PadRight(2, '0');
					}

					var array = getRegionForParentId(pid);
	
					if(v.Length>4)
					{
						v = v.Substring(0, 4);
					}
					
					if(v.Length<4)
					{
						v = pid.PadRight(4, '0');
					}
					var k=0;

					// index is the position in the dictionary's enumeration order, so it only
					// lines up if the control lists entries in that same order.
					foreach(var item in array)
					{
						if(item.Value.ToString()==v)
						{
							index = k;
							break;
						}
						k++;
					}

					return array;
				}),
				new MulComboBox.GetSubList((string text, object value, ref int index) => { 
					var v = value.ToString();
					var pid = v;
					if(pid.Length>4)
					{
						pid = v.Substring(0, 4);
					}
					
					if(pid.Length<4)
					{
						pid = pid+"01";
					}
					
					var array = getRegionForParentId(pid);
					
					if(v.Length>6)
					{
						v = v.Substring(0, 6);
					}
					
					if(v.Length<6)
					{
						v = pid.PadRight(6, '0');
					}

					var k=0;

					foreach(var item in array)
					{
						if(item.Value.ToString()==v)
						{
							index = k;
							break;
						}
						k++;
					}

					return array;
				})
			});

			var homeAddress = BuildEditItem ("家庭地址：", r["data"]["homeAddress"]);
			var homePostCode = BuildEditItem ("家庭邮编：", r["data"]["homePostCode"]);
			
			// Unlike gender, the degree is matched by its display text (cb.Text), not by id,
			// because the stored value is a title string; the list still maps title to sysId.
			var degreeTitle = BuildComboItem ("最高学历：", r["data"]["degreeTitle"]==null?null:(string)r["data"]["degreeTitle"], (string text, object value, ref int index) => { 
				var array = new Dictionary<string, object>();
				for (int i = 0; i < r2["data"]["allAduDegree"].Count; i++) {
					if (text == r2["data"]["allAduDegree"][i]["titleZh"].ToString())
					{
						index = i;
					}
					array.Add(r2["data"]["allAduDegree"][i]["titleZh"].ToString(), (int)r2["data"]["allAduDegree"][i]["sysId"]);
				}
				return array;
			});
			var degreeSchool = BuildEditItem ("毕业院校：", r["data"]["degreeSchool"]);


			// Empty bottom-docked panel that acts as a spacer before the save button row.
			var p4 = new Panel ();
			p4.Height = 60;
			p4.DockStype = DockStype.Bottom;
			Body.AddChild(p4);

			var p1 = new Panel ();
			p1.InternalOffset = new Rect (20, 10, 20, 10);
			p1.Height = 140;
			p1.DockStype = DockStype.Bottom;
			var button = new Button ();
			p1.AddChild (button);

			button.DockStype = DockStype.Full;
			button.Height = 100;
			button.Text = "保存修改";
			button.FontSize = Configure.字体大小5;
			button.ForeColor = Color.white;
			button.normal = button.active = GDI.GetSingleColorTexture (Configure.颜色7);
			button.OnClick = () =>
			{
				var ids = new List<int>();

				if (r["data"]["specialtyId1"] != null) {
					ids.Add ((int)r["data"]["specialtyId1"]);
				}

				if (r["data"]["specialtyId2"] != null) {
					ids.Add ((int)r["data"]["specialtyId2"]);
				}

				if (r["data"]["specialtyId3"] != null) {
					ids.Add ((int)r["data"]["specialtyId3"]);
				}

				if (r["data"]["specialtyId4"] != null) {
					ids.Add ((int)r["data"]["specialtyId4"]);
				}

				if (r["data"]["specialtyId5"] != null) {
					ids.Add ((int)r["data"]["specialtyId5"]);
				}

				// Arguments are passed by position: gender.Value is cast to int because the gender
				// list values are ints, and homeRegionCode.Value to string because
				// BuildMulComboItem stores it as a string.
				var r3 = API.appSaveStudentInfoEditNew (birthday.Date,
					degreeSchool.Text,
					degreeTitle.Text,
					(int)gender.Value,
					homeAddress.Text,
					homePostCode.Text,
					(string)homeRegionCode.Value,
					orgAddress.Text,
					orgPostCode.Text,
					otherPhone.Text,
					qQ.Text,
					wechat.Text,
					userFax.Text
				);
				// The page closes only after a non-null success message has been shown and
				// dismissed; when the response has no success field, nothing is shown and the page
				// stays open.
				if(r3["success"]!=null)
				{
					MessageBox.Show(r3["success"].ToString()).SetDone(()=>{
						Close();
					});
				}

			};
			Body.AddChild(p1);
		}

		/// <summary>
		/// Chains a file pick, a confirmation box and the upload, so nothing is sent unless the
		/// user confirms. The whole file is read into memory, and the head image changes only when
		/// the response carries a fid for the first success entry.
		/// </summary>
		private void UploadPhoto()
		{
			Platform.OpenFileDialog (Platform.MIME.Image, (path) => { 
				MessageBox.Show("是否要上传头像?", true).SetDone(()=>{
					var r = API.UploadPhoto(File.ReadAllBytes(path), Path.GetFileName(path));
					if(r["data"]["success"][0]["fid"] != null)
					{
						head.normal = head.active = Toolkit.GetTextureFromUrl((string)r["data"]["success"][0]["fid"]);
					}
				});

			});
		}

		public override void OnGUI ()
		{
			base.OnGUI ();
		}

		/// <summary>
		/// A null value starts the picker at the current date and time; otherwise the value's
		/// string form goes through DateTime.Parse, which throws on text it cannot parse.
		/// </summary>
		private DatePicker BuildDate(string key, object value)
		{
			DatePicker text = null;

			if (value == null) {
				text = new DatePicker (DateTime.Now);
			} else {
				text = new DatePicker (DateTime.Parse (value.ToString()));
			}
			var label = new Label ();
			label.Text = key;
			label.X = 0;
			label.Y = 0;
			label.Height = 120;
			label.TextHorizontalAlign = TextHorizontalAlign.Left;
			label.TextVerticalAlign = TextVerticalAlign.Middle;
			label.FontSize = Configure.字体大小4;
			label.DockStype = DockStype.Bottom;
			label.ForeColor = Configure.颜色5;
			// The label is as wide as 20% of Body's width, and the input panel after it is 120
			// high; every Build* row uses the same sizes so the rows line up.
			label.Width = (int)(Body.Width * 0.2f);
			
			Body.AddChild (label);
			var p = new Panel ();
			p.DockStype = DockStype.Bottom;
			p.Height = 120;
			p.BorderSize = 1;
			p.BorderColor = Color.gray * 0.3f;
			p.InternalOffset = new Rect (20, 20, 20, 20);
			p.BackGroundColor = Color.white;
			text.DockStype = DockStype.Full;
			text.BackColor = Color.white;
			text.FontSize = Configure.字体大小3;
			text.ForeColor = Configure.颜色5;
			text.TextHorizontalAlign = TextHorizontalAlign.Left;
			text.TextVerticalAlign = TextVerticalAlign.Middle;
			p.AddChild (text);
			
			Body.AddChild (p);
			return text;
		}

		/// <summary>
		/// Adds a label and a bordered white panel holding a TextBox prefilled with the value's
		/// string form. It returns the TextBox so the save handler can read its Text.
		/// </summary>
		private TextBox BuildEditItem(string key, object value)
		{
			var text = new TextBox ();
			var label = new Label ();
			label.Text = key;
			label.X = 0;
			label.Y = 0;
			label.Height = 120;
			label.TextHorizontalAlign = TextHorizontalAlign.Left;
			label.TextVerticalAlign = TextVerticalAlign.Middle;
			label.FontSize = Configure.字体大小4;
			label.DockStype = DockStype.Bottom;
			label.ForeColor = Configure.颜色5;
			label.Width = (int)(Body.Width * 0.2f);

			Body.AddChild (label);
			var p = new Panel ();
			p.DockStype = DockStype.Bottom;
			p.Height = 120;
			p.BorderSize = 1;
			p.BorderColor = Color.gray * 0.3f;
			p.InternalOffset = new Rect (20, 20, 20, 20);
			p.BackGroundColor = Color.white;
			text.DockStype = DockStype.Full;
			text.BackColor = Color.white;
			
			if (value != null) {
				text.Text = value.ToString ();
			}
			text.FontSize = Configure.字体大小3;
			text.ForeColor = Configure.颜色5;
			text.TextHorizontalAlign = TextHorizontalAlign.Left;
			text.TextVerticalAlign = TextVerticalAlign.Middle;
			p.AddChild (text);

			Body.AddChild (p);
			return text;
		}

		/// <summary>
		/// Same layout as BuildEditItem, but the TextBox is disabled with a tinted panel, so the
		/// value is shown and cannot be edited; it returns nothing.
		/// </summary>
		private void BuildReadonlyItem(string key, object value)
		{
			var text = new TextBox ();
			var label = new Label ();
			label.Text = key;
			label.X = 0;
			label.Y = 0;
			label.Height = 120;
			label.TextHorizontalAlign = TextHorizontalAlign.Left;
			label.TextVerticalAlign = TextVerticalAlign.Middle;
			label.FontSize = Configure.字体大小4;
			label.DockStype = DockStype.Bottom;
			label.ForeColor = Configure.颜色5;
			label.Width = (int)(Body.Width * 0.2f);
			
			Body.AddChild (label);
			var p = new Panel ();
			p.DockStype = DockStype.Bottom;
			p.Height = 120;
			p.BorderSize = 1;
			p.BorderColor = Color.gray * 0.3f;
			p.InternalOffset = new Rect (20, 20, 20, 20);
			p.BackGroundColor = Toolkit.GetColor(0xF6F5FA);
			text.DockStype = DockStype.Full;
			text.BackColor = Color.white;
			
			if (value != null) {
				text.Text = value.ToString ();
			}
			text.FontSize = Configure.字体大小3;
			text.BackColor.a = 0;
			text.Enabled = false;
			text.ForeColor = Configure.颜色3;
			text.TextHorizontalAlign = TextHorizontalAlign.Left;
			text.TextVerticalAlign = TextVerticalAlign.Middle;
			p.AddChild (text);
			
			Body.AddChild (p);
		}

		private ComboBox BuildComboItem(string key, object value, MulComboBox.GetSubList action)
		{
			var cb = new ComboBox ();
			var label = new Label ();
			label.Text = key;
			label.X = 0;
			label.Y = 0;
			label.Height = 120;
			label.TextHorizontalAlign = TextHorizontalAlign.Left;
			label.TextVerticalAlign = TextVerticalAlign.Middle;
			label.FontSize = Configure.字体大小4;
			label.DockStype = DockStype.Bottom;
			label.ForeColor = Configure.颜色5;
			label.Width = (int)(Body.Width * 0.2f);
			
			Body.AddChild (label);
			var p = new Panel ();
			p.DockStype = DockStype.Bottom;
			p.Height = 120;
			p.BorderSize = 1;
			p.BorderColor = Color.gray * 0.3f;
			p.InternalOffset = new Rect (20, 20, 20, 20);
			p.BackGroundColor = Color.white;
			cb.DockStype = DockStype.Full;
			cb.BackColor = Color.white;

			// Text and Value are set only for a non-null value, so the callback gets null for both
			// when there is no initial value.
			if (value != null) {
				cb.Text = value.ToString ();
				cb.Value = value;
			}
			int index = 0;
			// The callback builds the option list and reports the selected position through the
			// ref index, which is then applied after SetList.
			var array = action(cb.Text, cb.Value,ref index);
			cb.SetList(array);
			cb.SelectdIndex = index;
			cb.FontSize = Configure.字体大小3;
			cb.ForeColor = Configure.颜色5;
			cb.TextHorizontalAlign = TextHorizontalAlign.Left;
			cb.TextVerticalAlign = TextVerticalAlign.Middle;
			p.AddChild (cb);
			
			Body.AddChild (p);
			return cb;
		}

		private MulComboBox BuildMulComboItem(string key, object value, int cols, MulComboBox.GetSubList[] action)
		{
			var cb = new MulComboBox(cols);

			// An empty key gets a 20-high spacer instead of a label, which keeps rows separated.
			if (key.Length > 0) {
				var label = new Label ();
				label.Text = key;
				label.X = 0;
				label.Y = 0;
				label.Height = 120;
				label.TextHorizontalAlign = TextHorizontalAlign.Left;
				label.TextVerticalAlign = TextVerticalAlign.Middle;
				label.FontSize = Configure.字体大小4;
				label.DockStype = DockStype.Bottom;
				label.ForeColor = Configure.颜色5;
				label.Width = (int)(Body.Width * 0.2f);
				
				Body.AddChild (label);
			} else {
				var p2 = new Panel();
				p2.Height = 20;
				p2.DockStype = DockStype.Bottom;
				Body.AddChild (p2);
			}

			var p = new Panel ();
			p.DockStype = DockStype.Bottom;
			p.Height = 120;
			p.BorderSize = 1;
			p.BorderColor = Color.gray * 0.3f;
			p.InternalOffset = new Rect (20, 20, 20, 20);
			p.BackGroundColor = Color.white;
			p.ScrollStyle = ScrollStyle.Bound;
			cb.DockStype = DockStype.Full;
			cb.FontSize = Configure.字体大小3;
			
			if (value != null) {
				cb.Text = value.ToString ();
				// The value is stored as a string, which the save handler depends on when it casts
				// Value to string.
				cb.Value = value.ToString ();
			}

			cb.ForeColor = Configure.颜色5;

			cb.ScrollStyle = ScrollStyle.Bound;
			cb.SetList (action);
			p.AddChild (cb);
			
			Body.AddChild (p);
			return cb;
		}

		/// <summary>
		/// Fetches the child regions of pcode and maps each title to its eCode; a repeated title
		/// would make Dictionary.Add throw.
		/// </summary>
		private Dictionary<string, object> getRegionForParentId(string pcode)
		{
			var r = API.appGetRegionForParentId (pcode);
			
			var array = new Dictionary<string, object>();

			for (int i = 0; i < r["data"].Count; i++) {
				array.Add(r["data"][i]["title"].ToString(), r["data"][i]["eCode"].ToString());
			}
			return array;
		}
	}
}
