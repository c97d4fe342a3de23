/*
 * Spawns, advances, culls and draws the rows of stones and items. Each Update raises the shared
 * speed, adds a row when the list runs short, moves every object, then drops those that have
 * passed z 2.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace SpaceWinnie{
    public class ObjectCollection
    {
        private List<GameObject> objects;
        private Random rand;
        private Main game;

        public ObjectCollection(Main game) {
            this.game = game;
            objects = new List<GameObject>();
            rand = new Random(Environment.TickCount);
        }
        public void Add()
        {
            // Picks lane -1, 0 or 1 for this row's stone. Each other lane gets a random item one
            // time in five.
            int obstacle = rand.Next(-1, 2);
            float z = 0;
            if(objects.Count > 0)
                z = objects[objects.Count-1].z;

            for (int i = -1; i <= 1; i++)
            {
                if (i != obstacle)
                {
                    if (rand.Next(0, 5) == 3)
                        objects.Add(new Item(game, (ItemType)rand.Next(0, 5), i * 1.5f, z - 15f));
                    continue;
                }
                    
                objects.Add(new Stone(game, i*1.5f, z - 15f));
            }
        }

        public void Update(GameTime gameTime)
        {
            if(GameObject.speed < 1)
                GameObject.speed += GameObject.speed * 0.005f;

            // Adds one row per update while there are fewer than 20 objects: 19/2 is 9, but 20/2
            // is 10.
            if (objects.Count / 2 < 10)
                Add();

            foreach (GameObject obj in objects)
                obj.Update(gameTime);

            int count = objects.Count;
            for (int i = 0; i < count; i++)
            {
                // Rows are appended 15 units past the last object, so the oldest objects lead the
                // list. Only the head is checked and removed.
                if (objects[0].z > 2)
                    objects.Remove(objects[0]);
            }

            
           
        }

        public void Draw(GameTime gameTime)
        {
            foreach (GameObject obj in objects)
                obj.Draw(gameTime);
        }
    }
}
