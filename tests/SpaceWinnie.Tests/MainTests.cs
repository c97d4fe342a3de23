using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace SpaceWinnie.Tests
{
    [Collection("Game")]
    public class MainTests
    {
        private readonly GameFixture fixture;

        public MainTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void FirstFrameLoadsModelsPlacesCameraAndAddsGameState()
        {
            fixture.Run(main =>
            {
                Assert.Equal(new Vector3(0, 3, 4), main.Camera.Position);
                GameState state = main.Components.OfType<GameState>().Single();
                Skybox skybox = GameFixture.Field<Skybox>(state, "skybox");
                Winnie winnie = GameFixture.Field<Winnie>(state, "winnie");
                Assert.NotEmpty(GameFixture.Field<Model>(skybox, "skybox").Meshes);
                Assert.NotEmpty(GameFixture.Field<Model>(winnie, "winnie").Meshes);
                Assert.NotEmpty(GameFixture.Field<Model>(null, "stone", typeof(Stone)).Meshes);
            });
        }
    }
}
