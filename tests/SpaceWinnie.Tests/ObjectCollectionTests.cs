/*
 * Checks how ObjectCollection lays out rows of meteorites and how its Update speeds them up, moves
 * them and swaps passed rows for new ones, reading its private object list through the fixture's
 * Field helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Xunit;

namespace SpaceWinnie.Tests
{
    [Collection("Game")]
    public class ObjectCollectionTests
    {
        private readonly GameFixture fixture;

        public ObjectCollectionTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void EachRowHasOneMeteoriteInALaneFifteenBehindTheLast()
        {
            fixture.Run(main =>
            {
                var collection = new ObjectCollection(main);
                for (int i = 0; i < 100; i++)
                    collection.Add();

                List<GameObject> objects = GameFixture.Field<List<GameObject>>(collection, "objects");
                var rows = objects.GroupBy(o => o.z).ToList();
                Assert.Equal(100, rows.Count);
                for (int i = 0; i < rows.Count; i++)
                {
                    // Each row sits 15 further back than the one before, so the third row (i = 2)
                    // is at z = -45.
                    Assert.Equal(-15f * (i + 1), rows[i].Key, 3);
                    Stone stone = Assert.Single(rows[i].OfType<Stone>());
                    Assert.Contains(stone.x, new[] { -1.5f, 0f, 1.5f });
                }
            });
        }

        [Fact]
        public void UpdateSpeedsUpUntilOneMovesDropsAndRefills()
        {
            fixture.Run(main =>
            {
                var collection = new ObjectCollection(main);
                List<GameObject> objects = GameFixture.Field<List<GameObject>>(collection, "objects");
                var time = new GameTime(TimeSpan.Zero, main.TargetElapsedTime);

                // GameObject.speed is static and shared by every collection, so each step sets it
                // first.
                GameObject.speed = 0.07f;
                collection.Update(time);
                // Speed grows by half a percent before anything moves: 0.07 becomes 0.07035, and
                // each object at -15 ends at about -14.92965.
                Assert.Equal(0.07f * 1.005f, GameObject.speed, 6);
                Assert.All(objects, o => Assert.Equal(-15f + GameObject.speed, o.z, 4));

                GameObject.speed = 0.999f;
                collection.Update(time);
                float top = GameObject.speed;
                // 0.999 times 1.005 is about 1.004, past 1; the next update shows the speed then
                // stops growing.
                Assert.True(top > 1);

                while (objects.Count < 20)
                    collection.Add();
                // Enough objects at the front are moved to z = 1.5 that 19 stay once those pass z = 2.
                for (int i = 0; i < objects.Count - 19; i++)
                    objects[i].z = 1.5f;
                float last = objects[objects.Count - 1].z;
                collection.Update(time);
                Assert.Equal(top, GameObject.speed);
                Assert.Equal(19, objects.Count);
                Assert.All(objects, o => Assert.True(o.z <= 2));
                Assert.Equal(last + top, objects[objects.Count - 1].z, 4);

                collection.Update(time);
                Assert.True(objects.Count > 19);
                // In the next update a new row is placed 15 behind the last object and moved with
                // it, so it ends at last + top - 15 + top.
                Assert.Equal(last + top - 15f + top, objects[objects.Count - 1].z, 4);
            });
        }
    }
}
