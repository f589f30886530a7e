/*
 * Builds a password-change form with three password boxes (current, new, confirm) and a submit
 * button. Each label and box row is placed by absolute Y, derived from the row above it, with a
 * fixed rowGap. The button checks that the two new-password entries match, then sends the current
 * password as a lowercase MD5 hex string and the new password as typed. On success it shows the
 * server's message and closes the page once the message is dismissed.
 */
using System;
using U3D.Assets.Framework;
using U3D.Assets.Framework.UserControl;
using U3D.Assets.Other;
using UnityEngine;

namespace U3D.Assets.EnterpriseEdu.Pages
{
	class ModifyPwd: Two
	{
		public ModifyPwd():base("修改密码")
		{
			SetTitleLeftButtonBack();
			Body.InternalOffset = new Rect(32, 32, 32, 32);
			int rowGap = 20;
			var label = new Label();
			label.Text = "当前密码:";
			label.FontSize = Configure.字体大小5;
			label.ForeColor = Configure.颜色6;
			label.X = 10;
			label.Y = 20;
			label.Width = Body.Width-20;
			label.Height = Configure.字体大小5 + GDI.Padding * 2;
			Body.AddChild(label);

			var t1 = new TextBox();
			t1.X = 10;
			// Y values follow one another: label at 20, then t1 at 20 + 40 + 20 = 80; the Height
			// of 40 is replaced a few lines below by the font-based height.
			t1.Y = label.Y+40+rowGap;
			t1.Height = 40;
			t1.Width = Body.Width-20;
			t1.EmptyText = string.Empty;
			t1.IsPassword = true;
			t1.FontSize = Configure.字体大小5;
			t1.ForeColor = Configure.颜色3;
			t1.Height = Configure.字体大小5 + GDI.Padding * 6;
			Body.AddChild(t1);

			var label2 = new Label();
			label2.Text = "新密码:";
			label2.FontSize = Configure.字体大小5;
			label2.ForeColor = Configure.颜色6;
			label2.X = 10;
			label2.Width = Body.Width-20;
			// The next label starts 10 plus rowGap below the bottom of the box above it, so
			// changing a box height moves every later row.
			label2.Y = t1.Y + t1.Height + 10+rowGap;
			label2.Height = Configure.字体大小5 + GDI.Padding * 2;
			Body.AddChild(label2);

			var t2 = new TextBox();
			t2.X = 10;
			t2.Y = label2.Y+40+rowGap;
			t2.Height = 40;
			t2.Width = Body.Width-20;
			t2.EmptyText = "字母开头,6到20位英文数字组成";
			t2.IsPassword = true;
			t2.FontSize = Configure.字体大小5;
			t2.ForeColor = Configure.颜色3;
			t2.Height = Configure.字体大小5 + GDI.Padding * 6;
			Body.AddChild(t2);

			var label3 = new Label();
			label3.Text = "确定密码:";
			label3.FontSize = Configure.字体大小5;
			label3.ForeColor = Configure.颜色6;
			label3.X = 10;
			label3.Width = Body.Width-20;
			label3.Y = t2.Y + t2.Height + 10+rowGap;
			label3.Height = Configure.字体大小5 + GDI.Padding * 2;
			Body.AddChild(label3);
			
			var t3 = new TextBox();
			t3.X = 10;
			t3.Y = label3.Y+40+rowGap;
			t3.Height = 40;
			t3.Width = Body.Width-20;
			t3.EmptyText = "请再输入新密码";
			t3.IsPassword = true;
			t3.FontSize = Configure.字体大小5;
			t3.ForeColor = Configure.颜色3;
			t3.Height = Configure.字体大小5 + GDI.Padding * 6;
			Body.AddChild(t3);

			// The bottom-docked spacer, divider line and second spacer set the space that the
			// submit row below them sits in.
			var p = new Panel();
			p.Height = 140;
			p.DockStype = DockStype.Bottom;
			Body.AddChild(p);

			var split = new ImageBox ();
			split.Height = 1;
			split.Image = GDI.GetSingleColorTexture (Configure.颜色8);
			split.DockStype = DockStype.Bottom;
			Body.AddChild (split);

			var p2 = new Panel();
			p2.Height = 100;
			p2.DockStype = DockStype.Bottom;
			Body.AddChild(p2);

			var p1 = new Panel ();
			p1.InternalOffset = new Rect (40, 0, 40, 0);
			p1.Height = Configure.字体大小5 + GDI.Padding * 6;
			p1.DockStype = DockStype.Bottom;
			var button = new Button ();
			p1.AddChild (button);

			button.DockStype = DockStype.Full;
			button.Height = Configure.字体大小5 + GDI.Padding * 3;
			button.Text = "提交";
			button.FontSize = Configure.字体大小5;
			button.ForeColor = Color.white;
			button.normal = button.active = GDI.GetSingleColorTexture (Configure.颜色7);
			button.OnClick = () =>
			{
				if(t3.Text==t2.Text)
				{
					// The current password is hashed to lowercase MD5 hex before sending, and the
					// new one is sent as plain text; a failed request shows no message.
					var r = API.appSaveStudentModifyPwd(Toolkit.EncodeMd5(t1.Text).ToLower(), t2.Text);

					if(r["success"]!=null)
					{
						MessageBox.Show(r["success"].ToString()).SetDone(()=>{
							Close();
						});

						// The fields are cleared right after the message is shown, without waiting
						// for it to be dismissed.
						t1.Text=t2.Text=t3.Text = string.Empty;
					}
				}
				else
				{
					MessageBox.Show("新密码两次输入不一致！");
				}
			};
			Body.AddChild(p1);
		}
	}
}
