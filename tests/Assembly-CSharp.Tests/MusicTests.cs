/*
 * Runs DataSet's music and sound calls on a freshly started game whose map track is BGM_Liat,
 * advances time with Engine.Run, and then checks three things: the BGM child's AudioSource, the
 * one-shot list on the DataSet's own AudioSource, and the "music" PlayerPrefs string.
 */
using UnityEngine;
using Xunit;

public class MusicTests
{
    /// <summary>
    /// Background music plays on the "BGM" child object, while PlaySound's one-shots go to the
    /// AudioSource on the DataSet itself.
    /// </summary>
    private static AudioSource Bgm(DataSet ds)
    {
        return ds.transform.Find("BGM").GetComponent<AudioSource>();
    }

    [Fact]
    public void PlaysTheMapTrackRecordsHeardMusicAndHandsSad2OverToItsLoop()
    {
        DataSet ds = Game.Start();
        AudioSource bgm = MusicTests.Bgm(ds);
        Assert.Equal("BGM_Liat", bgm.clip.name);
        (Resources.Load("Sounds/BGM_sad2") as AudioClip).length = 1f;
        ds.PlayBGM("BGM_sad2");
        Assert.False(bgm.loop);
        Assert.Same(Resources.Load("Sounds/BGM_sad2"), bgm.clip);
        Engine.Run(1.2f);
        Assert.Equal("BGM_sad2Loop", bgm.clip.name);
        Assert.True(bgm.loop);
        Assert.True(bgm.isPlaying);
        // Each track heard is appended with a leading comma, so after two tracks the record reads
        // ",BGM_Liat,BGM_sad2".
        Assert.Equal(",BGM_Liat,BGM_sad2", PlayerPrefs.GetString("music"));
    }

    [Fact]
    public void FadesOutStopsAndStartsTheMapTrackAgain()
    {
        DataSet ds = Game.Start();
        AudioSource bgm = MusicTests.Bgm(ds);
        ds.BGMVolumeDown(1f);
        Engine.Run(0.5f);
        // A one-second fade is about halfway down at 0.5 s; by 1.1 s playback has stopped and
        // volumeDown is cleared again.
        Assert.InRange(bgm.volume, 0.45f, 0.55f);
        Engine.Run(0.6f);
        Assert.False(bgm.isPlaying);
        Assert.False(ds.volumeDown);
        ds.PlayNowMapBGM();
        Assert.True(bgm.isPlaying);
        Assert.Equal(1f, bgm.volume);

        ds.PlayBGM("StopBGM");
        Assert.Equal(string.Empty, ds.nowBGM);
        Engine.Run(3.1f);
        Assert.False(bgm.isPlaying);
        ds.PlayBGM("BGM_wind");
        Assert.Equal(",BGM_Liat", PlayerPrefs.GetString("music"));
    }

    [Fact]
    public void ChangeBGMReplacesOrAddsAndSetBGMOnlyReplaces()
    {
        DataSet ds = Game.Start();
        ds.ChangeBGM("Village_Liat", "BGM_sad2");
        ds.ChangeBGM("Castle_king", "BGM_wind");
        ds.SetBGM("Spring_Mari", "BGM_Liat");
        ds.SetBGM("House_gift", "BGM_Liat");
        // ChangeBGM replaced the Village_Liat entry in place and appended Castle_king at the end,
        // while SetBGM replaced Spring_Mari but did not add the absent House_gallery key.
        Assert.Equal(new[] { "Village_Liat:BGM_sad2", "WitchHouse:BGM_AiruddyHouse", "Spring_Mari:BGM_Liat", "Castle_king:BGM_wind" }, ds.listBGM);
    }

    [Fact]
    public void SoundsPlayOncePer005SecondsUnlessMutedOrSkipped()
    {
        DataSet ds = Game.Start();
        AudioSource audio = ds.GetComponent<AudioSource>();
        ds.PlaySound("warpSound");
        ds.PlaySound("warpSound");
        ds.PlaySound("BGM_Liat");
        // Two calls came within 0.05 s of the first, so only one one-shot was recorded.
        Assert.Single(audio.oneShots);
        Engine.Run(0.1f);
        ds.silentOneTime = true;
        ds.PlaySound("warpSound");
        Assert.Single(audio.oneShots);
        ds.switchList[381] = true;
        ds.PlaySound("warpSound");
        Assert.Single(audio.oneShots);
        // With switch 381 still set, the overload that takes a volume plays anyway and leaves the
        // source volume at 0.5.
        ds.PlaySound("warpSound", 0.5f);
        Assert.Equal(2, audio.oneShots.Count);
        Assert.Equal(0.5f, audio.volume);
    }
}
