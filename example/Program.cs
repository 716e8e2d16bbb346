// Plays the mod loader and the game; each NAME:X,Y argument is an icon to place and spawn.
using System;
using System.Linq;
using ArenaBehaviors;
using StowItAway;

// Enabling comes first, so the calls below run through whatever it sets in the static hook fields.
new StowThemAway().OnEnable();
new RainWorld().OnModsInit();
int[] scores = null;
// The null array is replaced through ref by the hooked method, and then read by each ID's registry
// index.
Menu.SandboxSettingsInterface.DefaultKillScores(ref scores);
foreach (var id in MultiplayerUnlocks.CreatureUnlockList)
    Console.WriteLine($"{id.value}: unlocked {new MultiplayerUnlocks().SandboxItemUnlocked(id)}, kill score {scores[(int)id]}");

var editor = new SandboxEditor();
// An argument such as "StowawayBug:250,410" splits into name, x and y, and the printed type name
// shows which icon class the editor returned.
foreach (var p in args.Select(arg => arg.Split(':', ',')))
    Console.WriteLine($"{p[0]}: {editor.AddIcon(new() { critType = new(p[0], false) }, new(float.Parse(p[1]), float.Parse(p[2])), new(), false, false).GetType().Name}");

var session = new SandboxGameSession { game = new(true) };
// Spawning uses only each placed icon's data.
foreach (var icon in editor.icons) session.SpawnEntity(icon.data);
var room = session.game.world.GetAbstractRoom(0);
// Each creature is listed with where it ended up, and with its home and aim only when it has a
// stowaway state.
foreach (var c in room.entities.Concat(room.entitiesInDens))
    Console.WriteLine($"In {(room.entities.Contains(c) ? "the arena room" : "a den")}: tile ({c.pos.x}, {c.pos.y})"
        + (c.state is StowawayBugState s ? $", HomePos ({s.HomePos.x}, {s.HomePos.y}), aimPos ({s.aimPos.x}, {s.aimPos.y})" : ""));
