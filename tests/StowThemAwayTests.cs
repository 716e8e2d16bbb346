/*
 * Enables the mod once, then calls each hooked stub method and checks what the hooks leave behind:
 * added unlock creatures, unlock answers, default kill scores, the editor's icon class, spawn
 * placement, and a stowaway's home and aim. Every test shares the static hook fields and name
 * registry.
 */
using System.Linq;
using ArenaBehaviors;
using StowItAway;
using Xunit;

public class StowThemAwayTests
{
    // Enabled once, as by the mod loader: the hook layer is static.
    static StowThemAwayTests() => new StowThemAway().OnEnable();

    static readonly string[] added = { "StowawayBug", "HunterDaddy", "ScavengerKing", "TrainLizard" };
    /// <summary>
    /// PinkLizard is a control that is not among the added names, and registering gives each name
    /// the index read by (int)id.
    /// </summary>
    static readonly MultiplayerUnlocks.SandboxUnlockID[] ids = added.Append("PinkLizard").Select(name => new MultiplayerUnlocks.SandboxUnlockID(name, true)).ToArray();

    /// <summary>
    /// Passing false adds nothing to the registry, and record equality by value still matches the
    /// registered type.
    /// </summary>
    static IconSymbol.IconSymbolData Icon(string name) => new() { critType = new(name, false) };

    [Fact]
    public void ModsInitAddsTheCreaturesOnce()
    {
        new RainWorld().OnModsInit();
        new RainWorld().OnModsInit();
        // Two calls still leave exactly four names in order, so a repeated init adds no
        // duplicates.
        Assert.Equal(added, MultiplayerUnlocks.CreatureUnlockList.Select(id => id.value));
    }

    [Fact]
    public void OnlyTheAddedCreaturesAreUnlockedInANewSave()
    {
        Assert.Equal(new[] { true, true, true, true, false }, ids.Select(new MultiplayerUnlocks().SandboxItemUnlocked));
    }

    [Fact]
    public void DefaultKillScoresLeaveTheStowawayAtTheDefault()
    {
        int[] scores = null;
        Menu.SandboxSettingsInterface.DefaultKillScores(ref scores);
        // The stowaway keeps the stub's 0, while PinkLizard keeps 0 as well.
        Assert.Equal(new[] { 0, 14, 25, 25, 0 }, ids.Select(id => scores[(int)id]));
    }

    [Fact]
    public void EditorKeepsOnlyAStowawayOutOfTerrain()
    {
        Assert.IsType<SandboxEditor.StayOutOfTerrainIcon>(new SandboxEditor().AddIcon(Icon("StowawayBug"), new(), new(), false, false));
        Assert.IsType<SandboxEditor.PlacedIcon>(new SandboxEditor().AddIcon(Icon("PinkLizard"), new(), new(), false, false));
    }

    [Fact]
    public void SpawnMovesOnlyAStowawayFromTheDensToItsIconsTile()
    {
        var session = new SandboxGameSession { game = new(true) };
        // 410 / 20 = 20.5 rounds to the even 20, giving tile (12, 20).
        session.SpawnEntity(new() { pos = new(250, 410), data = Icon("StowawayBug") });
        session.SpawnEntity(new() { pos = new(100, 60), data = Icon("PinkLizard") });
        var room = session.game.world.GetAbstractRoom(0);
        var bug = Assert.Single(room.entities);
        Assert.Equal((12, 20), (bug.pos.x, bug.pos.y));
        Assert.Single(room.entitiesInDens);
    }

    [Fact]
    public void StowawaySetsHomeAndAimInArenaOnly()
    {
        var template = StaticWorld.GetCreatureTemplate(new("StowawayBug", false));
        StowawayBugState Create(bool arena) => (StowawayBugState)new AbstractCreature(new RainWorldGame(arena).world, template, null, new() { x = 12, y = 20 }, new()).state;
        var state = Create(true);
        // Home is the tile times 20, and aim lies 100 below it in y and within 20 of it in x.
        Assert.Equal(new UnityEngine.Vector2(240, 400), state.HomePos);
        Assert.Equal(300, state.aimPos.y);
        Assert.InRange(state.aimPos.x, 220, 260);
        Assert.Equal(default, Create(false).HomePos);
    }
}
