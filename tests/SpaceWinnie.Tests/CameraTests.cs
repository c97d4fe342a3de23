/*
 * Checks how Camera moves and turns in LandObject and AirCraft modes against its own Right, Up and
 * Look axes, comparing vectors to within a distance of 1e-4 on the shared game fixture's thread.
 */
using System;
using Microsoft.Xna.Framework;
using Xunit;

namespace SpaceWinnie.Tests
{
    /// <summary>
    /// Shares one GameFixture with the other test classes in this collection, which xUnit runs one
    /// test at a time.
    /// </summary>
    [Collection("Game")]
    public class CameraTests
    {
        private readonly GameFixture fixture;

        public CameraTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        private static void Near(Vector3 expected, Vector3 actual)
        {
            Assert.True(Vector3.Distance(expected, actual) < 1e-4f, $"expected {expected}, got {actual}");
        }

        [Fact]
        public void LandObjectModeKeepsItsHeightExceptWhenFlyingAndDoesNotRoll()
        {
            fixture.Run(main =>
            {
                // Tilting the camera in AirCraft mode first gives Right and Up non-horizontal
                // parts before LandObject mode is switched on.
                var camera = new Camera(main, CameraType.AirCraft);
                camera.Roll(0.5f);
                camera.Pitch(0.5f);
                camera.CameraType = CameraType.LandObject;
                Vector3 right = camera.Right, up = camera.Up;

                camera.Strafe(2);
                // Strafe keeps the height: it moves by Right with its Y dropped, here twice that
                // flattened vector.
                Near(new Vector3(right.X, 0, right.Z) * 2, camera.Position);
                camera.Position = Vector3.Zero;
                camera.Walk(2);
                Near(new Vector3(0, 0, right.X) * 2, camera.Position);
                camera.Position = Vector3.Zero;
                camera.Fly(2);
                // Fly ignores the tilt and rises straight up by the full distance.
                Near(new Vector3(0, 2, 0), camera.Position);

                // In this mode Roll is expected to leave both axes as they were.
                camera.Roll(1);
                Near(right, camera.Right);
                Near(up, camera.Up);
            });
        }

        [Fact]
        public void AirCraftModeWalksAlongLookAndRollsAboutIt()
        {
            fixture.Run(main =>
            {
                var camera = new Camera(main, CameraType.AirCraft);
                // Pitching first makes Look non-horizontal, so the walk check covers a tilted
                // direction.
                camera.Pitch(0.5f);
                Vector3 right = camera.Right, up = camera.Up, look = camera.Look;
                camera.Walk(2);
                Near(look * 2, camera.Position);

                // A quarter turn about Look turns Right into the old Up and Up into the old Right
                // negated, while Look stays put.
                camera.Roll(MathHelper.PiOver2);
                Near(up, camera.Right);
                Near(-right, camera.Up);
                Near(look, camera.Look);
            });
        }

        [Fact]
        public void ViewMatrixTakesThePositionToTheOriginAndStaysOrthonormal()
        {
            fixture.Run(main =>
            {
                var camera = new Camera(main, CameraType.AirCraft);
                var rand = new Random(1);
                // A hundred thousand seeded random turns build up rounding drift that the axes
                // must survive.
                for (int i = 0; i < 100000; i++)
                {
                    camera.Pitch((float)rand.NextDouble());
                    camera.Yaw((float)rand.NextDouble());
                    camera.Roll((float)rand.NextDouble());
                    // The game reads the view matrix every frame, which straightens the axes.
                    _ = camera.ViewMatrix;
                }
                camera.Position = new Vector3(3, -2, 7);

                // Whatever the rotation, the view matrix must carry the camera's own position to
                // the origin.
                Near(Vector3.Zero, Vector3.Transform(camera.Position, camera.ViewMatrix));
                foreach (Vector3 axis in new[] { camera.Right, camera.Up, camera.Look })
                    Assert.Equal(1f, axis.Length(), 4);
                Assert.Equal(0f, Vector3.Dot(camera.Right, camera.Up), 4);
                Assert.Equal(0f, Vector3.Dot(camera.Up, camera.Look), 4);
                Assert.Equal(0f, Vector3.Dot(camera.Look, camera.Right), 4);
            });
        }
    }
}
