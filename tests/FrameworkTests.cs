/*
 * Exercises the framework layer directly: container scrolling, a label measurement call, button
 * hit-testing against a faked touch, the GDI action queue and the texture manager's placeholder
 * and cache folder. Cases that read or change GUI or touch state run their body through
 * GDI.InvokeInMainThread, copy the results into locals and assert only after that call returns, so
 * they rely on it having finished the delegate by then.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using U3D.Assets.EnterpriseEdu;
using U3D.Assets.Framework;
using UnityEngine;
using Xunit;

/// <summary>
/// The framework under every page: scrolling a container, the shared label style, taps and the
/// action queue, and the image cache. Cases that change a shared setting do it inside one
/// main-thread call and put it back there.
/// </summary>
public class FrameworkTests
{
    [Fact]
    public void ScrollToBringsAChildBelowTheViewportFullyIntoView()
    {
        var started = App.Player;
        // 100 high, 10 inside the top edge and 20 inside the bottom: 70 of content show.
        var box = new Container { Height = 100, InternalOffset = new Rect(0, 10, 0, 20) };
        var child = new Container { Y = 150, Height = 30 };
        box.AddChild(child);
        // The child's bottom edge is at 150 + 30 = 180 and 70 units of content show, so the
        // smallest scroll that shows all of it is 180 - 70 = 110.
        box.ScrollTo(child);
        Assert.Equal(110, box.ScrollPosition.y);
        box.ScrollPosition.y = 0;
        box.ScrollTo(new Rect(0, 150, 10, 30));
        Assert.Equal(110, box.ScrollPosition.y);
    }

    [Fact]
    public void LabelAutoSizeLeavesTheSharedLabelStyleAsItFoundIt()
    {
        var started = App.Player;
        int size = 0;
        bool wrap = true;
        FontStyle style = FontStyle.Bold;
        GDI.InvokeInMainThread(() =>
        {
            float scale = GDI.GUIWidthScale;
            int size0 = GUI.skin.label.fontSize;
            bool wrap0 = GUI.skin.label.wordWrap;
            FontStyle style0 = GUI.skin.label.fontStyle;
            try
            {
                // Known values go into the shared label style before the call, so anything
                // LabelAutoSize leaves behind (Bold instead of Normal, another size or wrap) shows
                // in the three reads after it.
                GDI.GUIWidthScale = 2;
                GDIAPI.DrawInner = false;
                GUI.skin.label.fontSize = 20;
                GUI.skin.label.wordWrap = false;
                GUI.skin.label.fontStyle = FontStyle.Normal;
                int w = 0, h = 0;
                GDIAPI.LabelAutoSize(new Rect(0, 0, 100, 50), "标签", false, true, FontStyle.Bold, ref w, ref h);
                size = GUI.skin.label.fontSize;
                wrap = GUI.skin.label.wordWrap;
                style = GUI.skin.label.fontStyle;
            }
            finally
            {
                GDI.GUIWidthScale = scale;
                GDIAPI.DrawInner = true;
                GUI.skin.label.fontSize = size0;
                GUI.skin.label.wordWrap = wrap0;
                GUI.skin.label.fontStyle = style0;
            }
        });
        Assert.Equal(20, size);
        Assert.False(wrap);
        Assert.Equal(FontStyle.Normal, style);
    }

    [Fact]
    public void ButtonUnderSystemScaleHitsATapInsideItsRect()
    {
        var started = App.Player;
        // Starts at -1 so the assert fails if the delegate never assigns it.
        int distance = -1;
        GDI.InvokeInMainThread(() =>
        {
            float scale = GDI.GUIWidthScale;
            TouchItem touch0 = Touches.TouchList[0];
            int count = Touches.TouchCount;
            bool enabled = GUI.enabled;
            try
            {
                GDI.GUIWidthScale = 2;
                GDI.UseSystemScale = true;
                GDIAPI.DrawInner = false;
                // Unity GUI controls don't respond while GUI.enabled is false, so it is forced on
                // for the call.
                GUI.enabled = true;
                // A tap ending at (150, 150) in layout units, the middle of the rect below.
                int now = U3D.Assets.Other.Platform.GetTickCount();
                // Begin and current points and ticks are equal, so the touch is a tap with no
                // movement that has just ended.
                Touches.TouchList[0] = new TouchItem { beginX = 150, curX = 150, beginY = 150, curY = 150, beginTick = now, curTick = now, phase = TouchPhase.Ended };
                Touches.TouchCount = 1;
                distance = GDIAPI.Button(new Rect(100, 100, 100, 100), null);
            }
            finally
            {
                GDI.GUIWidthScale = scale;
                GDI.UseSystemScale = false;
                GDIAPI.DrawInner = true;
                GUI.enabled = enabled;
                Touches.TouchList[0] = touch0;
                Touches.TouchCount = count;
            }
        });
        Assert.Equal(0, distance);
    }

    [Fact]
    public void ButtonWithNoControlIsNotHit()
    {
        var started = App.Player;
        // A null control returns this value rather than 0, the result the case above treats as a
        // hit.
        Assert.Equal(0x3fffffff, GDIAPI.Button((Control)null, null));
    }

    [Fact]
    public void TapWhileAnActionRunsRunsAfterItAndTheRunningOneOnce()
    {
        var started = App.Player;
        // Waits for actions queued by earlier cases to end, so the first action set here is the
        // one that starts running.
        App.Idle();
        int first = 0, second = 0;
        var release = new ManualResetEventSlim();
        // The first action blocks on release, keeping it running while the second is queued; the
        // ten-second bound ends it even if release is never set.
        GDI.InvokeInMainThread(() => GDI.SetAction(() => { first++; release.Wait(10000); }));
        Assert.True(App.WaitFor(() => first == 1));
        // As a tap on a button does during a frame: distance 0 from it.
        GDI.InvokeInMainThread(() => GDI.SetAction(() => second++, 0));
        release.Set();
        // An empty CurrentAction means both have finished; first still being 1 shows the running
        // action was not started again when the tap came in.
        Assert.True(App.WaitFor(() => GDI.CurrentAction.Count == 0));
        Assert.Equal(1, second);
        Assert.Equal(1, first);
    }

    [Fact]
    public void MissingLocalImageGivesThePlaceholder()
    {
        var started = App.Player;
        TextureObj t = TextureMgr.GetTextureFromUrl(Path.Combine(Path.GetTempPath(), "u3d-missing-" + Guid.NewGuid().ToString("N") + ".png"));
        Assert.NotNull(t);
        Assert.Equal(1, t.width);
    }

    [Fact]
    public void FirstWebImageOfARunWipesTheImageCacheFolder()
    {
        var started = App.Player;
        App.Idle();
        string stale = Path.Combine(GDI.AppDataPath, "textureCachePath", "stale.jpg");
        Dictionary<string, WeakReference> saved = null;
        // As at the start of a run: no path resolved yet, nothing cached.
        GDI.InvokeInMainThread(() =>
        {
            lock (TextureMgr.s_textureCache)
            {
                // The entries are copied before clearing so they can be merged back after the
                // request.
                saved = new Dictionary<string, WeakReference>(TextureMgr.s_textureCache);
                TextureMgr.s_textureCache.Clear();
            }
            TextureMgr.s_textureCachePath = string.Empty;
        });
        Directory.CreateDirectory(Path.GetDirectoryName(stale));
        File.WriteAllText(stale, "old");
        // A random file name makes the request new to the cache; only its effect on the folder is
        // checked.
        TextureMgr.GetTextureFromUrl(Configure.URL + "/EduWeb/none-" + Guid.NewGuid().ToString("N") + ".jpg");
        bool wiped = !File.Exists(stale);
        GDI.InvokeInMainThread(() =>
        {
            // Keys the request added meanwhile are kept, since Dictionary.Add throws on a
            // duplicate key.
            lock (TextureMgr.s_textureCache)
                foreach (var kv in saved)
                    if (!TextureMgr.s_textureCache.ContainsKey(kv.Key))
                        TextureMgr.s_textureCache.Add(kv.Key, kv.Value);
        });
        // Cleanup and the cache merge run before the assert, so a failure leaves no stale file or
        // missing entries; File.Delete does nothing when the file is already gone.
        File.Delete(stale);
        Assert.True(wiped);
    }
}
