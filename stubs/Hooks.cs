// Stand-in for the game's generated hook layer: each hooked method's orig_ delegate and hook field.
using System;
using UnityEngine;
using static ArenaBehaviors.SandboxEditor;
using static MultiplayerUnlocks;

namespace On
{
    public static class RainWorld
    {
        public delegate void orig_OnModsInit(global::RainWorld self);
        /// <summary>
        /// Each hook here is a plain delegate field. In MonoMod's generated On. layer it is an
        /// event whose added hooks nest, each getting the next as orig, while here each hook gets
        /// the stub body.
        /// </summary>
        public static Action<orig_OnModsInit, global::RainWorld> OnModsInit;
    }

    public static class MultiplayerUnlocks
    {
        public delegate bool orig_SandboxItemUnlocked(global::MultiplayerUnlocks self, SandboxUnlockID unlockID);
        public static Func<orig_SandboxItemUnlocked, global::MultiplayerUnlocks, SandboxUnlockID, bool> SandboxItemUnlocked;
    }

    public static class SandboxGameSession
    {
        public delegate void orig_SpawnEntity(global::SandboxGameSession self, PlacedIconData placedIconData);
        public static Action<orig_SpawnEntity, global::SandboxGameSession, PlacedIconData> SpawnEntity;
    }

    public static class AbstractCreature
    {
        public delegate void orig_ctor(global::AbstractCreature self, World world, CreatureTemplate creatureTemplate, Creature realizedCreature, WorldCoordinate wc, EntityID ID);
        public static Action<orig_ctor, global::AbstractCreature, World, CreatureTemplate, Creature, WorldCoordinate, EntityID> ctor;
    }

    namespace Menu
    {
        public static class SandboxSettingsInterface
        {
            public delegate void orig_DefaultKillScores(ref int[] killScores);
            public delegate void hook_DefaultKillScores(orig_DefaultKillScores orig, ref int[] killScores);
            public static hook_DefaultKillScores DefaultKillScores;
        }
    }

    namespace ArenaBehaviors
    {
        public static class SandboxEditor
        {
            public delegate PlacedIcon orig_AddIcon_IconSymbolData_Vector2_EntityID_bool_bool(global::ArenaBehaviors.SandboxEditor self,
                IconSymbol.IconSymbolData iconData, Vector2 pos, EntityID id, bool fadeCircle, bool updatePerfEstimate);
            public static Func<orig_AddIcon_IconSymbolData_Vector2_EntityID_bool_bool, global::ArenaBehaviors.SandboxEditor, IconSymbol.IconSymbolData, Vector2, EntityID, bool, bool,
                PlacedIcon> AddIcon_IconSymbolData_Vector2_EntityID_bool_bool;
        }
    }
}
