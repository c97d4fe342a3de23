using (var game = new SpaceWinnie.Main())
    game.Run();
