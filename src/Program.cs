// Runs the game with mouse presses fed in as touches, then disposes it.
using (var game = new SpaceWinnie.Main())
{
    game.Components.Add(new SpaceWinnie.MouseTouch(game));
    game.Run();
}
