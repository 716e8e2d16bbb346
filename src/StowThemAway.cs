using BepInEx;
using MoreSlugcats;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace StowItAway
{
    [BepInPlugin("StowThemAway", "Stow Them Away", "1.0")]
    public class StowThemAway : BaseUnityPlugin
    {
        public StowThemAway() { }

        // Since these unlocks are inserted at runtime, We have define them here.
        private MultiplayerUnlocks.SandboxUnlockID stowawayUnlockId = new("StowawayBug", true);
        private MultiplayerUnlocks.SandboxUnlockID hunterUnlockId = new("HunterDaddy", true);
        private MultiplayerUnlocks.SandboxUnlockID scavKingUnlockId = new("ScavengerKing", true);
        private MultiplayerUnlocks.SandboxUnlockID trainUnlockId = new("TrainLizard", true);

        public void OnEnable()
        {
            On.RainWorld.OnModsInit += ModsInit;
            On.MultiplayerUnlocks.SandboxItemUnlocked += SandboxItemUnlocked;
            On.Menu.SandboxSettingsInterface.DefaultKillScores += SandboxSettingsDefaultKillScores;
            On.ArenaBehaviors.SandboxEditor.AddIcon_IconSymbolData_Vector2_EntityID_bool_bool += SandboxAddIcon;
            On.SandboxGameSession.SpawnEntity += SandboxSessionSpawnEntity;
            On.AbstractCreature.ctor += AbstractCreatureCtor;
        }

        // This method runs when the game initializes.
        private void ModsInit(On.RainWorld.orig_OnModsInit orig, RainWorld self)
        {
            orig(self);

            // Add the unlock IDs to the creature unlock list.
            if (!MultiplayerUnlocks.CreatureUnlockList.Contains(stowawayUnlockId))
            {
                MultiplayerUnlocks.CreatureUnlockList.Add(stowawayUnlockId);
            }
            if (!MultiplayerUnlocks.CreatureUnlockList.Contains(hunterUnlockId))
            {
                MultiplayerUnlocks.CreatureUnlockList.Add(hunterUnlockId);
            }
            if (!MultiplayerUnlocks.CreatureUnlockList.Contains(scavKingUnlockId))
            {
                MultiplayerUnlocks.CreatureUnlockList.Add(scavKingUnlockId);
            }
            if (!MultiplayerUnlocks.CreatureUnlockList.Contains(trainUnlockId))
            {
                MultiplayerUnlocks.CreatureUnlockList.Add(trainUnlockId);
            }
        }

        // This method gets appended so these creatures are always unlocked when the vanilla
        // code checks if the unlock ID is unlocked.
        private bool SandboxItemUnlocked(On.MultiplayerUnlocks.orig_SandboxItemUnlocked orig, MultiplayerUnlocks self, MultiplayerUnlocks.SandboxUnlockID unlockID)
        {
            if ((unlockID == stowawayUnlockId)
                || (unlockID == hunterUnlockId)
                || (unlockID == scavKingUnlockId)
                || (unlockID == trainUnlockId))
            {
                return true;
            }
            return orig(self, unlockID);
        }

        // Sets the default kill scores for the added unlocks.
        private void SandboxSettingsDefaultKillScores(On.Menu.SandboxSettingsInterface.orig_DefaultKillScores orig, ref int[] killScores)
        {
            orig(ref killScores);

            // Indexing by the unlock ID's integer value needs the IDs registered before the score
            // array is sized; stowaway gets no score here and keeps whatever orig set.
            killScores[(int)hunterUnlockId] = 14;
            killScores[(int)scavKingUnlockId] = 25;
            killScores[(int)trainUnlockId] = 25;
        }

        private ArenaBehaviors.SandboxEditor.PlacedIcon SandboxAddIcon(On.ArenaBehaviors.SandboxEditor.orig_AddIcon_IconSymbolData_Vector2_EntityID_bool_bool orig, ArenaBehaviors.SandboxEditor self, IconSymbol.IconSymbolData iconData, Vector2 pos, EntityID id, bool fadeCircle, bool updatePerfEstimate)
        {
            if (iconData.critType == MoreSlugcatsEnums.CreatureTemplateType.StowawayBug)
            {
                // StayOutOfTerrainIcon replaces the default icon so the placed stowaway keeps its
                // position clear of terrain.
                var placedIcon = new ArenaBehaviors.SandboxEditor.StayOutOfTerrainIcon(self, pos, iconData, id);
                return self.AddIcon(placedIcon, fadeCircle, updatePerfEstimate);
            }
            return orig(self, iconData, pos, id, fadeCircle, updatePerfEstimate);
        }

        // When the stowaway is spawned, take it out of the dens and
        // place it at the position where its icon was placed.
        private void SandboxSessionSpawnEntity(On.SandboxGameSession.orig_SpawnEntity orig, SandboxGameSession self, ArenaBehaviors.SandboxEditor.PlacedIconData placedIconData)
        {
            // The tile coordinates are computed before orig runs, from the icon's pixel position
            // at 20 units per tile; e.g. pos (250, 410) gives tile (12, 20), since RoundToInt
            // rounds a half to the even integer: 250/20 = 12.5 rounds to 12, 410/20 = 20.5 to 20.
            int lastX = Mathf.RoundToInt(placedIconData.pos.x / 20f);
            int lastY = Mathf.RoundToInt(placedIconData.pos.y / 20f);

            orig(self, placedIconData);

            if (placedIconData.data.critType == MoreSlugcatsEnums.CreatureTemplateType.StowawayBug)
            {
                // Room index 0 is taken as the arena room the sandbox spawns into.
                AbstractRoom main_room = self.game.world.GetAbstractRoom(0);
                // This relies on orig having just appended the new bug to the den list, so the
                // last entry is the creature placed by this icon.
                AbstractCreature spawned_bug = main_room.entitiesInDens.Last() as AbstractCreature;

                spawned_bug.pos.x = lastX;
                spawned_bug.pos.y = lastY;

                // Removing it from the den list before AddEntity keeps one creature from being
                // tracked both in a den and in the room.
                main_room.entitiesInDens.Remove(spawned_bug);
                main_room.AddEntity(spawned_bug);
            }
        }

        // This makes sure the stowaway's home position is set in arena sessions,
        // based on the coordinate it was created at.
        private void AbstractCreatureCtor(On.AbstractCreature.orig_ctor orig, AbstractCreature self, World world, CreatureTemplate creatureTemplate, Creature realizedCreature, WorldCoordinate wc, EntityID ID)
        {
            orig(self, world, creatureTemplate, realizedCreature, wc, ID);

            // The template check uses reference equality against the registered template, so only
            // the stowaway's state is cast below.
            if (world.game.IsArenaSession && creatureTemplate == StaticWorld.GetCreatureTemplate(MoreSlugcatsEnums.CreatureTemplateType.StowawayBug))
            {
                StowawayBugState state = self.state as StowawayBugState;
                Vector2 start_pos = PosFromWorldCoordinate(wc);

                state.HomePos = start_pos;
                // The aim point sits 100 units below home with up to 20 units of sideways jitter,
                // matching a creature hanging from a ceiling.
                state.aimPos = start_pos + new Vector2(UnityEngine.Random.Range(-20f, 20f), -100f);
            }
        }

        // Converts a tile coordinate into a room position.
        private static Vector2 PosFromWorldCoordinate(WorldCoordinate wc)
        {
            // Maps a tile index to the corner of its 20-unit tile: (x + 1) * 20 - 20 equals x *
            // 20, so tile (13, 21) gives (260, 420).
            return new Vector2((wc.x + 1f) * 20f - 20f, (wc.y + 1f) * 20f - 20f);
        }
    }
}
