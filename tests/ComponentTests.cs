/*
 * Tests the launcher's UI and rendering components: the loading, tip and confirm panels, screen
 * fitters, login music, the FPS label, the log filter, the game entrance, mesh effects,
 * raycasting, masked images, shadows and the Spine logo animations. Each test builds its own
 * objects and sets the statics it needs, such as screen size, UpdateUtil fields,
 * RunTime.compileMode and paths. It advances time with Frames and checks sizes, positions,
 * materials and texts. The constructor and Dispose reload the domain and restore a 1280×720 screen
 * and Debug compile mode, so a test that changes these does not leak into the next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using glacier;
using glacier.Download;
using Spine.Unity;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The loading and confirm panels, the screen fitters, the sound and FPS components, the mesh
/// effects, raycasting, shadows and the logo animations, run on the engine stand-in.
/// </summary>
public class ComponentTests : IDisposable
{
    /// <summary>
    /// Temp folder used as persistentDataPath; the music test finds PlayerPrefs.txt here.
    /// </summary>
    private readonly string dir = Path.Combine(Path.GetTempPath(), "ui_" + Guid.NewGuid().ToString("N"));

    public ComponentTests()
    {
        Domain.Reload();
        Application.persistentDataPath = dir;
        // dataPath is set to the repo's src folder for the tests that load panel prefabs through
        // Resources.Load.
        Application.dataPath = Path.Combine(TestPaths.Repo, "src");
        Screen.width = 1280;
        Screen.height = 720;
    }

    public void Dispose()
    {
        Domain.Reload();
        Screen.width = 1280;
        Screen.height = 720;
        RunTime.compileMode = RunTime.CompileMode.Debug;
        // Only some tests write into dir, so it may not exist.
        if (Directory.Exists(dir))
        {
            Directory.Delete(dir, true);
        }
    }

    /// <summary>
    /// Each frame defaults to 0.1 s, so 11 frames cover 1.1 s.
    /// </summary>
    private static void Frames(int count, float dt = 0.1f)
    {
        for (int i = 0; i < count; i++)
        {
            PlayerLoop.RunFrame(dt);
        }
    }

    private static GameObject Ui(string name, GameObject parent = null, params Type[] components)
    {
        var go = new GameObject(name, typeof(RectTransform));
        if (parent != null)
        {
            // worldPositionStays is false, so the child keeps the local position and scale it was
            // created with.
            go.transform.SetParent(parent.transform, false);
        }
        foreach (Type type in components)
        {
            go.AddComponent(type);
        }
        return go;
    }

    private static float BarWidth(LoadingPanel panel)
    {
        // The full bar is 658 wide, so width / 658 is the fraction shown.
        return ((RectTransform)panel.transform.Find("loadingBase/bar")).sizeDelta.x;
    }

    private static string Text(GameObject root, string path)
    {
        return root.transform.Find(path).GetComponent<Text>().text;
    }

    [Fact]
    public void LoadingBarFollowsEachUpdateStateAndForcedStage()
    {
        LoadingPanel panel = Launcher.BuildLoadingPanel(Ui("Canvas"));
        UpdatePot pot = new GameObject("Pot").AddComponent<UpdatePot>();
        pot.Progress = 0.5f;
        panel.UpdatePotState(pot, UpdatePot.UpdateState.VerifyURL, 0);
        // While the URL is being verified, the bar sits at a fixed width of 100 whatever the pot's
        // progress.
        Assert.Equal(100, BarWidth(panel));
        panel.UpdatePotState(pot, UpdatePot.UpdateState.DownloadResZip, 0);
        // The expected widths fit downloading that fills the first 90% of the bar and unpacking
        // that fills the last 10%. Progress 0.5 gives 0.45 (296.1) while downloading and 0.9 +
        // 0.05 = 0.95 (625.1) while unpacking. The effect marker moves over 642 rather than 658.
        Assert.Equal(658 * 0.45f, BarWidth(panel), 3);
        Assert.Equal(642 * 0.45f, ((RectTransform)panel.transform.Find("loadingBase/effect")).anchoredPosition.x, 3);
        Assert.True(panel.transform.Find("loadingBase/downloading").gameObject.activeSelf);
        panel.UpdatePotState(pot, UpdatePot.UpdateState.UncompressResZip, 0);
        Assert.Equal(658 * 0.95f, BarWidth(panel), 3);

        UpdateUtil.updateStep = UpdateStep.forceUpdate;
        UpdateUtil.updateStage = 1;
        // In forced stage 1 the bar is empty and the confirm panel is put up. In stage 2 progress
        // is a percentage, so 30 gives 658 × 0.3 = 197.4.
        panel.UpdateForceState(0);
        Assert.Equal(0, BarWidth(panel));
        Assert.NotNull(GameObject.Find("UpdateConfirmPanel(Clone)"));
        UpdateUtil.updateStage = 2;
        UpdateUtil.progress = 30;
        panel.UpdateForceState(0);
        Assert.Equal(658 * 0.3f, BarWidth(panel), 3);

        // The None state hides the whole loading base.
        panel.UpdatePotState(pot, UpdatePot.UpdateState.None, 0);
        Assert.False(panel.transform.Find("loadingBase").gameObject.activeSelf);
    }

    [Fact]
    public void OnlyTheFirstTipIsShown()
    {
        LoadingPanel panel = Launcher.BuildLoadingPanel(Ui("Canvas"));
        int answered = 0;
        panel.ShowTipPanel("first", () => answered++);
        // A second tip while the first is still open is dropped. answered ends at 1, not 11, and
        // the text stays "first"; tapping yes also hides the tip.
        panel.ShowTipPanel("second", () => answered += 10);
        GameObject tip = GameObject.Find("UpdateTipPanel(Clone)");
        Assert.Equal("first", Text(tip, "middle/des"));
        EventSystem.Tap(tip.transform.Find("btns/yes").gameObject, Vector2.zero, Vector2.zero);
        Assert.Equal(1, answered);
        Assert.False(tip.activeSelf);
    }

    [Fact]
    public void AfterEnteringTheGameTheBarFillsToItsTargetAndSnapsFull()
    {
        LoadingPanel panel = Launcher.BuildLoadingPanel(Ui("Canvas"));
        panel.OnEnterGame();
        Assert.True(panel.transform.Find("loadingBase/loading").gameObject.activeSelf);
        // Frames here last half a second. The first one reaches a quarter of the bar (164.5), and
        // four more settle on the 0.5 target (329). With target 1, a single 0.99-second frame
        // already shows the full 658.
        panel.SetTarget(0.5f);
        Frames(1, 0.5f);
        Assert.Equal(658 * 0.25f, BarWidth(panel), 3);
        Frames(4, 0.5f);
        Assert.Equal(658 * 0.5f, BarWidth(panel), 3);
        panel.SetTarget(1);
        Frames(1, 0.99f);
        Assert.Equal(658, BarWidth(panel), 3);

        panel.OnEnterLogin();
        // After OnEnterLogin, loadingBase is no longer found under the panel.
        Assert.True(panel.transform.Find("loadingBase") == null);
    }

    [Fact]
    public void ConfirmPanelShowsSizeAndDescriptionAndScrollsWhenTall()
    {
        GameObject root = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("UpdateConfirmPanel"));
        UpdateUtil.updateStep = UpdateStep.hotUpdate;
        var panel = new UpdateConfirmPanel();
        // Sizes are shown in whole units of the largest unit that fits, with the fraction dropped.
        // 2048 is 2KB, 3×1024×1024 is 3MB, and 1536×1024×1024 (1,610,612,736, still within int) is
        // 1GB rather than 1.5.
        var sizes = new Dictionary<int, string> { { 500, "500B" }, { 2048, "2KB" }, { 3 * 1024 * 1024, "3MB" }, { 1536 * 1024 * 1024, "1GB" } };
        foreach (KeyValuePair<int, string> size in sizes)
        {
            // The description arrives with literal backslash-n pairs, which the panel turns into
            // line breaks.
            panel.OnInit(root, size.Key, "one\\ntwo");
            Assert.Equal(size.Value, Text(root, "btns/yes/size/Text"));
        }
        Assert.Equal("one\ntwo", Text(root, "middle/mask/des"));
        Assert.False(root.transform.Find("middle").GetComponent<ScrollRect>().enabled);

        panel.OnInit(root, 1, string.Join("\\n", Enumerable.Repeat("line", 30)));
        // Two short lines leave scrolling off; thirty lines are expected to overflow the view and
        // turn it on.
        Assert.True(root.transform.Find("middle").GetComponent<ScrollRect>().enabled);

        UpdateUtil.updateStep = UpdateStep.forceUpdate;
        UpdateUtil.description = "client\\nnotes";
        // With no text passed, a forced update takes its notes from UpdateUtil.description.
        panel.OnInit(root, 1);
        Assert.Equal("client\nnotes", Text(root, "middle/mask/des"));
    }

    [Fact]
    public void ConfirmPanelYesDownloadsAndNoCancels()
    {
        var logged = new List<string>();
        Action<LogType, string> record = (t, l) => logged.Add(l);
        Debug.OnLog += record;
        try
        {
            GameObject root = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("UpdateConfirmPanel"));
            UpdateUtil.updateStep = UpdateStep.forceUpdate;
            new UpdateConfirmPanel().OnInit(root, 10);
            EventSystem.Tap(root.transform.Find("btns/yes").gameObject, Vector2.zero, Vector2.zero);
            // Off Android, the Windows bridge receives gotoDownloadApk and logs it. Yes also moves
            // to stage 2 and hides the panel.
            Assert.Contains("[PluginUserBridgeWindows] gotoDownloadApk()", logged);
            Assert.Equal(2, UpdateUtil.updateStage);
            Assert.False(root.activeSelf);

            UpdatePot pot = new GameObject("Pot").AddComponent<UpdatePot>();
            // The hot-update No button acts on UpdateManager's updatePot, so the pot is set there
            // first. Cancelling turns it Failed and hides the panel.
            UpdateManager.getInstance().updatePot = pot;
            GameObject hot = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("UpdateConfirmPanel"));
            UpdateUtil.updateStep = UpdateStep.hotUpdate;
            new UpdateConfirmPanel().OnInit(hot, 10, "new");
            EventSystem.Tap(hot.transform.Find("btns/no").gameObject, Vector2.zero, Vector2.zero);
            Assert.Equal(UpdatePot.UpdateState.Failed, pot.state);
            Assert.False(hot.activeSelf);
        }
        finally
        {
            Debug.OnLog -= record;
        }
    }

    [Fact]
    public void LoginMusicStartsOnAndFadesInThenOffFadesOutAndStops()
    {
        var go = new GameObject("Music");
        AudioSource source = go.AddComponent<AudioSource>();
        go.AddComponent<LogOnSoundManage>();
        Frames(11);
        Assert.Equal(1, PlayerPrefs.GetInt("ismusic"));
        Assert.Equal(1, PlayerPrefs.GetInt("isvoice"));
        Assert.Contains("ismusic", File.ReadAllText(Path.Combine(dir, "PlayerPrefs.txt")));
        // With no saved prefs, music and voice both default to on and are written to
        // PlayerPrefs.txt. After 1.1 s the fade-in has reached volume 0.5.
        Assert.Equal(0.5f, source.volume, 3);

        LogOnSoundManage.instance.SetLogOnSound(false);
        Frames(5);
        Assert.True(source.enabled);
        // Turning music off fades it out. Half a second in, the source is still enabled; by 1.1 s
        // the volume is 0 and the source is disabled.
        Frames(6);
        Assert.Equal(0, source.volume, 3);
        Assert.False(source.enabled);
    }

    [Fact]
    public void FittersFollowTheScreenRatio()
    {
        // A tall phone screen, 1125×2436.
        Screen.width = 1125;
        Screen.height = 2436;
        GameObject logo = Ui("Logo");
        FixLogo fixLogo = Ui("LogoFix").AddComponent<FixLogo>();
        fixLogo.rect = (RectTransform)logo.transform;
        // Adding the component already ran Awake before rect was set, so Awake is sent again by
        // hand.
        fixLogo.SendMessage("Awake");
        GameObject image = Ui("Bg", null, typeof(Image));
        var screen = new GameObject("ScreenFix");
        screen.SetActive(false);
        screen.AddComponent<FixScreen>().image = image.GetComponent<Image>();
        // FixScreen is added while its object is inactive, so its image is in place before
        // activation starts it.
        screen.SetActive(true);
        GameObject ui = Ui("Ui", null, typeof(GameScript.Util.FixTransform));

        // The design ratio 750/1334 ≈ 0.562 is weighed against this screen's 1125/2436 ≈ 0.462.
        // The logo is lifted by 0.100 × 1000, to about 612.4, and scaled to 1.2. The background is
        // scaled up by about 1.217, and FixTransform scales down by about 0.821.
        float target = 750f / 1334f, current = 1125f / 2436f;
        Assert.Equal(512 + (target - current) * 1000, ((RectTransform)logo.transform).anchoredPosition.y, 2);
        Assert.Equal(1.2f, logo.transform.localScale.x, 3);
        Assert.Equal(target / current, image.transform.localScale.x, 3);
        Assert.Equal(current / target, ui.transform.localScale.x, 3);

        // On a wide 1334×750 screen, FixTransform keeps scale 1 and the logo fitter picks 0.9.
        Screen.width = 1334;
        Screen.height = 750;
        GameObject wide = Ui("Wide", null, typeof(GameScript.Util.FixTransform));
        fixLogo.SendMessage("Awake");
        Assert.Equal(Vector3.one, wide.transform.localScale);
        Assert.Equal(0.9f, logo.transform.localScale.x, 3);
    }

    [Fact]
    public void FpsTextShowsOnlyInDebugMode()
    {
        GameObject go = Ui("FPS", null, typeof(Text), typeof(FPSText));
        Frames(12);
        Text text = go.GetComponent<Text>();
        Assert.True(text.enabled);
        // 1.2 s of frames lets the label refresh. It shows fps, frame time, fixed memory and CPU
        // figures, and a count.
        Assert.Matches(@"^\[\d+ fps\]  \| \([\d.]+ ms\)Mem:4G CPU:2GHz Num:\d+$", text.text);
        RunTime.compileMode = RunTime.CompileMode.Release;
        Frames(1);
        // In Release the label is turned off.
        Assert.False(text.enabled);
    }

    [Fact]
    public void LoggerDebugRefreshesTheFilterOnce()
    {
        Logger.AddTag("Old");
        LoggerDebug debug = new GameObject("LoggerDebug").AddComponent<LoggerDebug>();
        debug.refresh = true;
        debug.flagList.Add("Net");
        Frames(2);
        Assert.False(debug.refresh);
        // refresh is a one-shot request: LoggerDebug clears it and replaces the filter with
        // exactly flagList, so Old is gone.
        Assert.Equal(new[] { "Net" }, Logger.GetFilter().ToArray());

        var printed = new List<string>();
        Action<LogType, string> record = (t, l) => printed.Add(l);
        Debug.OnLog += record;
        try
        {
            Logger.Log("Net", "net line");
            Logger.Log("Ui", "ui line");
            Logger.RemoveTag("Net");
            // With Net in the filter only Net lines print. Once Net is removed the filter is empty
            // and the Ui line prints too.
            Logger.Log("Ui", "ui line again");
        }
        finally
        {
            Debug.OnLog -= record;
        }
        Assert.Equal(new[] { "net line", "ui line again" }, printed.ToArray());
    }

    [Fact]
    public void GameEnteranceHidesItsTextsAndForwardsEachFrame()
    {
        // The scripts come from the repo's built StreamingAssets folder.
        Application.streamingAssetsPath = Path.Combine(TestPaths.Repo, "build", "StreamingAssets");
        GameFrame.Instance().Startup();
        ResManager.getInstance().Startup();
        ILScriptManager.Instance().Startup();
        var script = new List<string>();
        // "[EdenScript] " is 13 characters long, so Substring(13) keeps "MainGameScript.X()".
        Action<LogType, string> record = (t, l) => { if (l.StartsWith("[EdenScript] MainGameScript")) script.Add(l.Substring(13)); };
        Debug.OnLog += record;
        try
        {
            GameObject ab = Ui("USE_AB", null, typeof(Text));
            GameObject fps = Ui("FPS", null, typeof(Text));
            Launcher.BuildLoadingPanel(Ui("Canvas"));
            new GameObject("GameEnterance").AddComponent<GameEnterance>();
            // As soon as GameEnterance is added, the USE_AB text is disabled and the FPS object
            // deactivated.
            Assert.False(ab.GetComponent<Text>().enabled);
            Assert.False(fps.activeSelf);
            Frames(2);
            Assert.Same(GameEnterance.instance, UnityEngine.Object.FindObjectOfType<GameEnterance>());
        }
        finally
        {
            Debug.OnLog -= record;
        }
        // Over the two frames the script sees exactly one FixedUpdate, then one LateUpdate.
        Assert.Equal(new[] { "MainGameScript.FixedUpdate()", "MainGameScript.LateUpdate()" }, script.ToArray());
    }

    [Fact]
    public void GradientColoursTheQuadByHeight()
    {
        GameObject go = Ui("Bar", Ui("Canvas", null, typeof(Canvas)), typeof(Image));
        var gradient = go.AddComponent<Gradient>();
        gradient.topColor = new Color32(255, 0, 0, 255);
        gradient.bottomColor = new Color32(0, 0, 255, 255);
        Image image = go.GetComponent<Image>();
        image.SetVerticesDirty();
        foreach (UIVertex v in image.vertices)
        {
            // Vertices above the rect's centre line take topColor and the rest take bottomColor;
            // colours are compared through their RGBA text.
            Assert.Equal(v.position.y > 0 ? "RGBA(255, 0, 0, 255)" : "RGBA(0, 0, 255, 255)", v.color.ToString());
        }
    }

    [Fact]
    public void OutlineGrowsEachTriangleAndKeepsItsUvBox()
    {
        Shader.Create("UI/OutlineEx");
        Shader.Create("UI/OutlineEx2");
        GameObject go = Ui("Label", Ui("Canvas", null, typeof(Canvas)), typeof(Image));
        var outline = go.AddComponent<UIOutLineEX>();
        outline.OutlineWidth = 3;
        outline.OutlineColor = new Color(1, 0, 0, 1);
        Frames(1);
        Image image = go.GetComponent<Image>();
        // A width of 3 selects UI/OutlineEx2; the thin label below, with width 1, gets
        // UI/OutlineEx. Colour and width are passed to the material.
        Assert.Equal("UI/OutlineEx2", image.material.shader.name);
        Assert.Equal(new Color(1, 0, 0, 1), image.material.GetColor("_OutlineColor"));
        Assert.Equal(3, image.material.GetInt("_OutlineWidth"));
        // The extra uv channels carry the uv box to the shader, so the canvas must enable
        // TexCoord1 and TexCoord2.
        Assert.Equal(AdditionalCanvasShaderChannels.TexCoord1 | AdditionalCanvasShaderChannels.TexCoord2, image.canvas.additionalShaderChannels);

        // The quad becomes two triangles of six vertices. Each corner is pushed out by the width,
        // 50 + 3 = 53 from the centre of the 100×100 rect, and every vertex carries the original
        // uv box from uv1 (0,0) to uv2 (1,1).
        Assert.Equal(6, image.vertices.Count);
        foreach (UIVertex v in image.vertices)
        {
            Assert.Equal(53, Math.Abs(v.position.x), 3);
            Assert.Equal(53, Math.Abs(v.position.y), 3);
            Assert.Equal(Vector2.zero, v.uv1);
            Assert.Equal(Vector2.one, v.uv2);
        }
        // uv0 grows along with the vertex: 3 extra units on a 100-wide quad reach −0.03 in u.
        Assert.Equal(-0.03f, image.vertices[0].uv0.x, 3);

        GameObject thin = Ui("Thin", image.canvas.gameObject, typeof(Image));
        thin.AddComponent<UIOutLineEX>().OutlineWidth = 1;
        Frames(1);
        Assert.Equal("UI/OutlineEx", thin.GetComponent<Image>().material.shader.name);
    }

    [Fact]
    public void SimpleRayCasterReturnsTheDeepestGraphicUnderThePointer()
    {
        var cameraObj = new GameObject("Camera");
        cameraObj.transform.position = new Vector3(0, 0, -10);
        Camera camera = cameraObj.AddComponent<Camera>();
        camera.orthographic = true;
        // Orthographic size 360 gives a view 720 units high that matches the 1280×720 screen, one
        // unit per pixel, with the camera 10 units in front of the canvas at z 0.
        camera.orthographicSize = 360;
        GameObject canvasObj = Ui("Canvas");
        Canvas canvas = canvasObj.AddComponent<Canvas>();
        canvas.renderMode = RenderMode.ScreenSpaceCamera;
        canvas.worldCamera = camera;
        var caster = canvasObj.AddComponent<SimpleRayCaster>();
        GameObject back = Ui("Back", canvasObj, typeof(Image));
        GameObject front = Ui("Front", back, typeof(Image));
        GameObject aside = Ui("Aside", canvasObj, typeof(Image));
        aside.transform.localPosition = new Vector3(300, 0, 0);

        var hits = new List<RaycastResult>();
        // (650, 370) lies 10 pixels right of and above the centre (640, 360), inside Back and
        // Front; Aside, 300 to the right, is missed. Only the deepest graphic hit, Front, is
        // returned, at distance 10 from the camera.
        caster.Raycast(new PointerEventData(null) { position = new Vector2(650, 370) }, hits);
        Assert.Equal(new[] { "Front" }, hits.Select(h => h.gameObject.name).ToArray());
        Assert.Equal(10, hits[0].distance, 3);

        front.GetComponent<Image>().raycastTarget = false;
        hits.Clear();
        caster.Raycast(new PointerEventData(null) { position = new Vector2(650, 370) }, hits);
        // With Front no longer a raycast target, Back is the deepest hit; (100, 100) lies outside
        // every image.
        Assert.Equal("Back", hits.Single().gameObject.name);
        hits.Clear();
        caster.Raycast(new PointerEventData(null) { position = new Vector2(100, 100) }, hits);
        Assert.Empty(hits);

        // A Screen Space - Overlay canvas has no camera: a screen point is its own world point.
        GameObject overlayObj = Ui("Overlay");
        // The overlay canvas is centred on the screen point (640, 360), so (650, 370) falls on its
        // child, and the distance is 0.
        overlayObj.transform.position = new Vector3(640, 360, 0);
        overlayObj.AddComponent<Canvas>().renderMode = RenderMode.ScreenSpaceOverlay;
        var overlay = overlayObj.AddComponent<SimpleRayCaster>();
        Ui("Button", overlayObj, typeof(Image));
        hits.Clear();
        overlay.Raycast(new PointerEventData(null) { position = new Vector2(650, 370) }, hits);
        Assert.Equal("Button", hits.Single().gameObject.name);
        Assert.Equal(0, hits[0].distance);
    }

    [Fact]
    public void CustomImageIsHitOnlyInsideItsPolygon()
    {
        GameObject go = Ui("Shape", null, typeof(PolygonCollider2D));
        go.GetComponent<PolygonCollider2D>().points = new[] { new Vector2(0, 0), new Vector2(100, 0), new Vector2(0, 100) };
        CustomImage image = go.AddComponent<CustomImage>();
        // The polygon is the triangle below x + y = 100. (20, 20) sums to 40 and is inside; (80,
        // 80) sums to 160 and is outside.
        Assert.True(image.IsRaycastLocationValid(new Vector2(20, 20), null));
        Assert.False(image.IsRaycastLocationValid(new Vector2(80, 80), null));
    }

    [Fact]
    public void HolyImageTakesAStencilMaterialUnderAMask()
    {
        GameObject canvas = Ui("Canvas", null, typeof(Canvas));
        GameObject mask = Ui("Mask", canvas, typeof(Image), typeof(Mask));
        HolyImage masked = Ui("Masked", mask).AddComponent<HolyImage>();
        HolyImage free = Ui("Free", canvas).AddComponent<HolyImage>();

        // Under a Mask the image renders with a stencil material that draws only where the stencil
        // differs from 1, keeping the buffer unchanged. Without a mask it renders with its own
        // material.
        Material stencil = masked.materialForRendering;
        Assert.Equal(1, stencil.GetInt("_Stencil"));
        Assert.Equal((int)CompareFunction.NotEqual, stencil.GetInt("_StencilComp"));
        Assert.Equal((int)StencilOp.Keep, stencil.GetInt("_StencilOp"));
        Assert.Same(free.material, free.materialForRendering);
    }

    [Fact]
    public void ShadowManagerPutsTheShadowCameraAlongTheLightAndPublishesItsMatrices()
    {
        Shader.Create("EdenShader/Shadow/ShadowDepthCreate");
        var lightObj = new GameObject("Sun");
        // A pitch of 90° points the light straight down.
        lightObj.transform.rotation = Quaternion.Euler(90, 0, 0);
        Light light = lightObj.AddComponent<Light>();
        light.type = LightType.Directional;
        GameLightShadow lightShadow = lightObj.AddComponent<GameLightShadow>();
        ShadowManager manager = ShadowManager.getInstance();
        manager.SetMainLight(light);
        manager.Startup();
        manager.SetShadowCenterPos(new Vector3(1, 0, 2));
        Frames(1);

        Transform shadowCamera = lightObj.transform.Find("ShadowCamera");
        // The shadow camera sits 5 units back along the light from the shadow centre, so (1, 0, 2)
        // becomes (1, 5, 2).
        Assert.Equal(new Vector3(1, 5, 2), shadowCamera.position);
        Camera camera = shadowCamera.GetComponent<Camera>();
        Assert.Equal(512, camera.targetTexture.width);
        Assert.Same(camera.targetTexture, Shader.GetGlobalTexture("_CastShadowTex"));
        Assert.Equal(512, Shader.GetGlobalFloat("_ShadowTextureSize"));
        Assert.Equal(0.4f, Shader.GetGlobalFloat("_ShadowStrength"), 3);
        Assert.Equal(1 / camera.farClipPlane, Shader.GetGlobalFloat("_CastFarPlaneScale"), 5);
        Vector3 centreInShadowSpace = Shader.GetGlobalMatrix("_CastShadowMatrixV").MultiplyPoint3x4(new Vector3(1, 0, 2));
        // A camera looks down its −z, so a centre 5 units ahead lies at z −5 in the published view
        // matrix.
        Assert.Equal(-5, centreInShadowSpace.z, 3);

        manager.SetShadowMode(ShadowManager.ShadowMode.Unity_Interal);
        Assert.Null(lightObj.GetComponent<ShadowMapCreate>());
        // Unity's own mode removes the custom ShadowMapCreate and turns on soft shadows;
        // Custom_PCSS adds it back and hands the main light to GameLightShadow.
        Assert.Equal(LightShadows.Soft, light.shadows);
        manager.SetShadowMode(ShadowManager.ShadowMode.Custom_PCSS);
        Assert.NotNull(lightObj.GetComponent<ShadowMapCreate>());
        Assert.Same(light, lightShadow.mainLight);
    }

    [Fact]
    public void RawShadowmapDepthCopiesTheShadowMapAfterItIsDrawn()
    {
        var go = new GameObject("Debug");
        go.SetActive(false);
        RawShadowmapDepth depth = go.AddComponent<RawShadowmapDepth>();
        Light light = new GameObject("Sun").AddComponent<Light>();
        depth.m_Light = light;
        // Added while inactive, so m_Light is set before the component starts.
        go.SetActive(true);
        Frames(1);
        Assert.NotNull(go.GetComponent<Camera>());
        CommandBuffer buffer = light.GetCommandBuffers(LightEvent.AfterShadowMap).Single();
        // The light gets one command buffer after its shadow map, which switches sampling to raw
        // depth and then blits.
        Assert.Equal(new[] { "SetShadowSamplingMode RawDepth", "Blit" }, buffer.commands.ToArray());
    }

    [Fact]
    public void LogoAnimationsGoBackToTheirIdleLoop()
    {
        GameObject logo = Ui("Logo", null, typeof(SkeletonGraphic), typeof(SetLogoAnim));
        GameObject loading = Ui("Loading", null, typeof(SkeletonGraphic));
        loading.SetActive(false);
        // m_Ani is set while the object is inactive, before LoadingAnim starts.
        loading.AddComponent<LoadingAnim>().m_Ani = loading.GetComponent<SkeletonGraphic>();
        loading.SetActive(true);
        // One frame lets both components start before the one-shot animations are set.
        Frames(1);
        logo.GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(0, "show", false);
        loading.GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(1, "enter", false);
        // After 1.1 s both one-shots have ended. The logo is back on looping idle on track 0, and
        // the loading animation, which was started on track 1, has left looping Idle2 on track 0.
        Frames(11);
        Spine.TrackEntry logoTrack = logo.GetComponent<SkeletonGraphic>().AnimationState.GetCurrent(0);
        Spine.TrackEntry loadingTrack = loading.GetComponent<SkeletonGraphic>().AnimationState.GetCurrent(0);
        Assert.Equal("idle", logoTrack.Animation);
        Assert.True(logoTrack.Loop);
        Assert.Equal("Idle2", loadingTrack.Animation);
        Assert.True(loadingTrack.Loop);
    }
}
