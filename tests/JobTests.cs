// One test a job of shared/jobs.md, through the scripts as the example's Host joins them, then the rules
// the jobs rest on. The stand-in's state is static, so the tests run one at a time.
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    public JobTests()
    {
        SceneManager.loaded = -1;
        Application.platform = RuntimePlatform.LinuxPlayer;
        Advertisement.ready = false;
        Advertisement.shows = 0;
        PlayerPrefs.DeleteAll();
    }

    static int Clicks(MonoBehaviour strip) => strip.GetComponent<AudioSource>().plays;

    [Fact]
    public void Job1_TdDragSnapsToNearestSlotSidewaysOnly()
    {
        var td = Host.Menu<TD>();
        Host.Drag(td, -800);
        // The grab was at y 300 and the release at y 400, yet y is expected to stay 300; the
        // expected x is -540, half the 1080-px camera width.
        Assert.Equal(-540, td.transform.position.x, 1);
        Assert.Equal(300, td.transform.position.y, 1);
        Assert.Equal("moshi2bg san2, cards 0.7/1/0.7", Host.Shown());
    }

    // A release past either end snaps to the end slot, at x = lastSlot for slot 2.
    static void ReleasePastEitherEnd<T>(float lastSlot) where T : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, new()
    {
        var strip = Host.Menu<T>();
        Host.Drag(strip, 400);
        Assert.Equal(0, strip.transform.position.x, 1);
        Assert.Equal("moshi1bg san1, cards 1/0.7/0.7", Host.Shown());
        // This drag starts from x 0, the slot the previous drag left.
        Host.Drag(strip, -1700);
        Assert.Equal(lastSlot, strip.transform.position.x, 1);
        Assert.Equal("moshi3bg san3, cards 0.7/0.7/1", Host.Shown());
    }

    [Fact]
    public void TdReleasePastEitherEnd() => ReleasePastEitherEnd<TD>(-1080);

    [Fact]
    public void Job2_TdTapCentresCardThenLoadsItsScene()
    {
        var td = Host.Menu<TD>();
        td.dianji(2);
        Host.Frames(100);
        // After the first tap, loaded is still -1: the tap only moves the strip to -1080 and
        // sounds one click.
        Assert.Equal(-1080, td.transform.position.x, 1);
        Assert.Equal("moshi3bg san3, cards 0.7/0.7/1", Host.Shown());
        Assert.Equal(-1, SceneManager.loaded);
        Assert.Equal(1, Clicks(td));
        td.dianji(2);
        // The second tap asks for scene 4 and adds two plays, bringing clicks from 1 to 3.
        Assert.Equal(4, SceneManager.loaded);
        Assert.Equal(3, Clicks(td));
    }

    [Fact]
    public void Job3_TdEscapeLoadsTitle()
    {
        Host.Menu<TD>();
        Host.Hold(KeyCode.Escape);
        Assert.Equal(0, SceneManager.loaded);
    }

    [Fact]
    public void Job4_TuodongDragRoundsUpToSlot2()
    {
        var tuo = Host.Menu<tuodong>();
        Host.Drag(tuo, -900);
        // The expected -1120 differs from the -1080 the same-numbered slot gets in the TD tests.
        Assert.Equal(-1120, tuo.transform.position.x, 1);
        Assert.Equal("moshi3bg san3, cards 0.7/0.7/1", Host.Shown());
    }

    [Fact]
    public void TuodongReleasePastEitherEnd() => ReleasePastEitherEnd<tuodong>(-1120);

    [Fact]
    public void Job5_TuodongClicksOnlyOnTheLoadingTap()
    {
        var tuo = Host.Menu<tuodong>();
        // Card 0 is tapped while the strip already sits at x 0, so a single tap asks for scene 2
        // with one click.
        tuo.dianji(0);
        Assert.Equal(2, SceneManager.loaded);
        Assert.Equal(1, Clicks(tuo));
    }

    [Fact]
    public void Job6_TuodongBackOnlyOnAndroid()
    {
        Host.Menu<tuodong>();
        // The constructor set the platform to LinuxPlayer, so the first Escape leaves loaded at
        // -1.
        Host.Hold(KeyCode.Escape);
        Assert.Equal(-1, SceneManager.loaded);
        Application.platform = RuntimePlatform.Android;
        Host.Hold(KeyCode.Escape);
        Assert.Equal(0, SceneManager.loaded);
    }

    // TD opens a card only within 10 units of its slot, tuodong within 100.
    [Fact]
    public void TapTolerance()
    {
        var td = Host.Menu<TD>();
        td.dianji(1);
        // Eleven frames are too few for TD to be within 10 units, so the second tap asks for no
        // scene.
        Host.Frames(11);
        td.dianji(1);
        Assert.Equal(-1, SceneManager.loaded);

        var tuo = Host.Menu<tuodong>();
        tuo.dianji(1);
        // After eleven frames tuodong is within its 100-unit tolerance but has sounded no click
        // yet; the next tap loads scene 3.
        Host.Frames(11);
        Assert.Equal(0, Clicks(tuo));
        tuo.dianji(1);
        Assert.Equal(3, SceneManager.loaded);
    }

    [Fact]
    public void Job7_HudInitialisesAdsAndShowsPlayerScores()
    {
        Host.Game();
        // Host.Game has already sent Start, so the id is checked right after it, before any frame
        // runs.
        Assert.Equal("YOUR_UNITY_ADS_GAME_ID", Advertisement.gameId);
        var player = GameObject.Find("zhujue").GetComponent<yidong>();
        // The player's Start has already read zuigaof from PlayerPrefs, so these values are set
        // afterwards to avoid being overwritten, then one frame is run before the texts are read.
        player.number = 5;
        player.zuigaof = 7;
        Host.Frames(1);
        Assert.Equal("defen 5, zuigao 7", Host.Texts());
    }

    [Fact]
    public void Job8_RestartLoadsScene3()
    {
        Host.Game().chongxinkaishi();
        Assert.Equal(3, SceneManager.loaded);
    }

    // The ad is shown only when the service is ready; the menu loads either way.
    [Fact]
    public void Job9_BackShowsAdOnlyWhenReadyThenLoadsMenu()
    {
        var hud = Host.Game();
        // Advertisement.ready was reset to false, so this call shows no ad but still asks for
        // scene 1.
        hud.fanhui();
        Assert.Equal(0, Advertisement.shows);
        Assert.Equal(1, SceneManager.loaded);
        Advertisement.ready = true;
        // LoadScene cleared the scene, but the hud reference is still held, so fanhui can be
        // called again once ready is true.
        hud.fanhui();
        Assert.Equal(1, Advertisement.shows);
    }

    [Fact]
    public void Job10_ShotFliesAlongTheBarrel()
    {
        Host.Game();
        var shot = Host.Fire();
        // The expected velocity (-250, 433.01) equals a length of 500 turned 30 degrees about z:
        // -500·sin 30° and 500·cos 30°.
        Assert.Equal(-250, shot.velocity.x, 1);
        Assert.Equal(433.0127, shot.velocity.y, 1);
    }

    [Fact]
    public void Job11_HitOnTargetScoresAndSavesBest()
    {
        Host.Game();
        var shot = Host.Fire();
        Host.Hit(shot, "bazi");
        Host.Frames(1);
        Assert.Equal("defen 1, zuigao 1", Host.Texts());
        // DeleteAll left the best at 0, so a score of 1 passes it and paotai.fengshujia saves 1.
        Assert.Equal(1, PlayerPrefs.GetInt("zuigaof"));
        Assert.Equal(0, shot.velocity.y);
        Assert.DoesNotContain(shot.gameObject, GameObject.scene);
    }

    [Fact]
    public void Job12_WallDestroysShotAndOtherCollidersAreIgnored()
    {
        Host.Game();
        var shot = Host.Fire();
        // The rock keeps the default "Untagged" tag, and the shot is expected to stay in the scene
        // with its velocity unchanged.
        Host.Hit(shot, "rock");
        Assert.Contains(shot.gameObject, GameObject.scene);
        Assert.Equal(-250, shot.velocity.x, 1);
        Host.Hit(shot, "wall");
        Host.Frames(1);
        Assert.DoesNotContain(shot.gameObject, GameObject.scene);
        Assert.Equal("defen 0, zuigao 0", Host.Texts());
    }

    // The best rises only when the score passes it, and outlives the restart.
    [Fact]
    public void Job13_BestKeptAfterRestart()
    {
        Host.Game();
        // Each hit raises number past zuigaof, so after two hits both are 2 and 2 is saved.
        Host.Hit(Host.Fire(), "bazi");
        Host.Hit(Host.Fire(), "bazi");
        // Host.Game clears the scene and builds a new player whose Start reads 2 from PlayerPrefs,
        // while number starts again at 0.
        Host.Game();
        Host.Frames(1);
        Assert.Equal("defen 0, zuigao 2", Host.Texts());
        // A number of 1 does not exceed the best of 2, so fengshujia leaves both zuigaof and
        // PlayerPrefs at 2.
        Host.Hit(Host.Fire(), "bazi");
        Host.Frames(1);
        Assert.Equal("defen 1, zuigao 2", Host.Texts());
        Assert.Equal(2, PlayerPrefs.GetInt("zuigaof"));
    }
}
