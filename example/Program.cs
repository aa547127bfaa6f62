using System;
using UnityEngine;

// The host's part: load the game's scene into the engine stand-in and hand standard input to its
// player. A number given as argument seeds the random draws, so that a run can be repeated.
if (args.Length > 0) UnityEngine.Random.InitState(int.Parse(args[0]));
MainScene.Load();
Player.Run(Console.In, Console.Out);
