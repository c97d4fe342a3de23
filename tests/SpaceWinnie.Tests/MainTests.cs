/*
 * Checks Main after the fixture's first frame: the camera start, the single GameState and its
 * loaded models, and how touches move Winnie between lanes. Touches go through MouseTouch.Touch
 * straight into the TouchPanel, with a GameState update after each.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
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
                // Stone's model is held in a static field, so it is read with a null owner and the
                // type given.
                Assert.NotEmpty(GameFixture.Field<Model>(null, "stone", typeof(Stone)).Meshes);
            });
        }

        [Fact]
        public void TouchesInEitherHalfStepTheRocketBetweenLanes()
        {
            fixture.Run(main =>
            {
                GameState state = main.Components.OfType<GameState>().Single();
                Winnie winnie = GameFixture.Field<Winnie>(state, "winnie");
                var time = new GameTime(TimeSpan.Zero, main.TargetElapsedTime);
                // Each touch is a press and a release, with an update after each so the state sees
                // them on separate frames.
                Action<float> touch = x =>
                {
                    MouseTouch.Touch(TouchLocationState.Pressed, new Vector2(x, 240));
                    state.Update(time);
                    MouseTouch.Touch(TouchLocationState.Released, new Vector2(x, 240));
                    state.Update(time);
                };

                touch(100);
                Assert.Equal(-1.5f, winnie.X);
                // A second left touch shows the rocket holds at the left lane of -1.5.
                touch(100);
                Assert.Equal(-1.5f, winnie.X);
                touch(700);
                Assert.Equal(0f, winnie.X);
                // x = 400 counts as the right half, stepping one lane of 1.5 further right.
                touch(400);
                Assert.Equal(1.5f, winnie.X);
            });
        }
    }
}
