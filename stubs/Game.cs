// Stand-in for the game: what src/ uses, with plain bodies; a hooked method hands its body to the hook as orig.
using System.Collections.Generic;
using MoreSlugcats;
using UnityEngine;

// An extensible enum: same name, equal values; (int) is the index among registered names.
public record ExtEnum<T>
{
    public static List<string> values = new();
    public string value;

    public ExtEnum(string value, bool register)
    {
        this.value = value;
        if (register && !values.Contains(value)) values.Add(value);
    }

    public static explicit operator int(ExtEnum<T> e) => values.IndexOf(e.value);
}

public class RainWorld
{
    public void OnModsInit()
    {
        On.RainWorld.orig_OnModsInit orig = self => { };
        if (On.RainWorld.OnModsInit is { } hook) hook(orig, this); else orig(this);
    }
}

public class MultiplayerUnlocks
{
    public record SandboxUnlockID : ExtEnum<SandboxUnlockID> { public SandboxUnlockID(string value, bool register) : base(value, register) { } }

    public static List<SandboxUnlockID> CreatureUnlockList = new();

    // As in a new save, nothing is unlocked.
    public bool SandboxItemUnlocked(SandboxUnlockID unlockID)
    {
        On.MultiplayerUnlocks.orig_SandboxItemUnlocked orig = (self, id) => false;
        return On.MultiplayerUnlocks.SandboxItemUnlocked is { } hook ? hook(orig, this, unlockID) : orig(this, unlockID);
    }
}

namespace Menu
{
    public class SandboxSettingsInterface
    {
        public static void DefaultKillScores(ref int[] killScores)
        {
            // Every score stays zero in this stub, whereas the game's method also sets a default
            // kill score for each creature.
            On.Menu.SandboxSettingsInterface.orig_DefaultKillScores orig = (ref int[] k) => k = new int[MultiplayerUnlocks.SandboxUnlockID.values.Count];
            if (On.Menu.SandboxSettingsInterface.DefaultKillScores is { } hook) hook(orig, ref killScores); else orig(ref killScores);
        }
    }
}

namespace ArenaBehaviors
{
    public class SandboxEditor
    {
        public List<PlacedIcon> icons = new();

        public class PlacedIcon
        {
            public PlacedIconData data;

            public PlacedIcon(SandboxEditor editor, Vector2 pos, IconSymbol.IconSymbolData data, EntityID id) => this.data = new() { pos = pos, data = data };
        }

        public class StayOutOfTerrainIcon : PlacedIcon
        {
            public StayOutOfTerrainIcon(SandboxEditor editor, Vector2 pos, IconSymbol.IconSymbolData data, EntityID id) : base(editor, pos, data, id) { }
        }

        public class PlacedIconData
        {
            public Vector2 pos;
            public IconSymbol.IconSymbolData data;
        }

        public PlacedIcon AddIcon(IconSymbol.IconSymbolData iconData, Vector2 pos, EntityID id, bool fadeCircle, bool updatePerfEstimate)
        {
            On.ArenaBehaviors.SandboxEditor.orig_AddIcon_IconSymbolData_Vector2_EntityID_bool_bool orig = (self, d, p, i, f, u) => self.AddIcon(new(self, p, d, i), f, u);
            return On.ArenaBehaviors.SandboxEditor.AddIcon_IconSymbolData_Vector2_EntityID_bool_bool is { } hook
                ? hook(orig, this, iconData, pos, id, fadeCircle, updatePerfEstimate) : orig(this, iconData, pos, id, fadeCircle, updatePerfEstimate);
        }

        public PlacedIcon AddIcon(PlacedIcon icon, bool fadeCircle, bool updatePerfEstimate) { icons.Add(icon); return icon; }
    }
}

public class IconSymbol
{
    public class IconSymbolData { public CreatureTemplate.Type critType; }
}

namespace MoreSlugcats
{
    public static class MoreSlugcatsEnums
    {
        public static class CreatureTemplateType { public static CreatureTemplate.Type StowawayBug = new("StowawayBug", true); }
    }
}

public class CreatureTemplate
{
    public record Type : ExtEnum<Type> { public Type(string value, bool register) : base(value, register) { } }

    public Type type;
}

public static class StaticWorld
{
    static Dictionary<CreatureTemplate.Type, CreatureTemplate> templates = new();

    public static CreatureTemplate GetCreatureTemplate(CreatureTemplate.Type type) =>
        templates.TryGetValue(type, out var t) ? t : templates[type] = new() { type = type };
}

public class RainWorldGame
{
    public World world;
    public bool IsArenaSession;

    public RainWorldGame(bool arena) { IsArenaSession = arena; world = new() { game = this }; }
}

public class World
{
    public RainWorldGame game;
    AbstractRoom[] rooms = { new() };

    public AbstractRoom GetAbstractRoom(int index) => rooms[index];
}

public class AbstractRoom
{
    public List<AbstractCreature> entities = new(), entitiesInDens = new();

    public void AddEntity(AbstractCreature entity) => entities.Add(entity);
}

public class SandboxGameSession
{
    public RainWorldGame game;

    public void SpawnEntity(ArenaBehaviors.SandboxEditor.PlacedIconData placedIconData)
    {
        On.SandboxGameSession.orig_SpawnEntity orig = (self, d) => self.game.world.GetAbstractRoom(0).entitiesInDens.Add(new(self.game.world,
            StaticWorld.GetCreatureTemplate(d.data.critType), null, new() { x = Mathf.RoundToInt(d.pos.x / 20f), y = Mathf.RoundToInt(d.pos.y / 20f) }, new()));
        if (On.SandboxGameSession.SpawnEntity is { } hook) hook(orig, this, placedIconData); else orig(this, placedIconData);
    }
}

public class AbstractCreature
{
    public WorldCoordinate pos;
    public object state;

    public AbstractCreature(World world, CreatureTemplate creatureTemplate, Creature realizedCreature, WorldCoordinate pos, EntityID ID)
    {
        // This stub sets only pos, and a state only for a StowawayBug, whereas the game's
        // constructor also keeps the template and ID and gives every creature a state.
        On.AbstractCreature.orig_ctor orig = (self, w, t, c, p, i) => { self.pos = p; if (t.type == MoreSlugcatsEnums.CreatureTemplateType.StowawayBug) self.state = new StowawayBugState(); };
        if (On.AbstractCreature.ctor is { } hook) hook(orig, this, world, creatureTemplate, realizedCreature, pos, ID);
        else orig(this, world, creatureTemplate, realizedCreature, pos, ID);
    }
}

public class StowawayBugState { public Vector2 HomePos, aimPos; }

public struct WorldCoordinate { public int x, y; }

public struct EntityID { }

public class Creature { }
