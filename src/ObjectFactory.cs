/*
 * Builds the game's scene objects: live and dead platforms, enemies and projectiles, whole rooms,
 * the UI pieces and the single on-screen message. Each builder creates a SceneItem, attaches
 * modules, then sets the draw depth, sprite origin and a Tag string. Draw properties are set after
 * the draw module is attached, because they are reached through the item's DrawModule. Room
 * builders also write shared state in Globals (level direction and length, shield and double-jump
 * counts, ShieldOn, music) and add children, timers and spawners to the room. ShowMessage and
 * CreateMessage share Globals.MessageText, which is created the first time a message is shown.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;

namespace NinjaGuardian
{
    /// <summary>
    /// All builders are static and the class keeps no fields beyond the constant below. State
    /// shared between builders lives in Globals, SceneItem.Root and SceneItem.UiRoot, so one
    /// builder affects another only through those. Depths follow the convention noted on the cannon
    /// ball: a smaller depth draws in front. For example, UI text sits at 0.109 to 0.11, the ninja
    /// at 0.2, ground at 0.3 and backgrounds at 1.0.
    /// </summary>
    public static class ObjectFactory
    {
        /// <summary>
        /// The square root of three, used only as the vertical component of lava projectile
        /// launches. Since negative Y is upward in these levels, -√3 tilts the throw up. With a
        /// horizontal component of 1 the launch is 60 degrees above horizontal, because tan 60° =
        /// √3. With the largest horizontal value of 3 it is 30 degrees, because √3 / 3 = tan 30°.
        /// </summary>
        private const float SQRT_THREE = 1.73205080757f;

        #region Platforms
        /// <summary>
        /// Returns a live platform of the requested type at position; callers add it to a room with
        /// AddChild. Most types get a draw module at depth 0.6, bounding-box physics built from the
        /// shared platform_collision texture, DestroyOutOfBounds, a PlatformDestroy that knows its
        /// type, and the Tag "platform". Archer and Cannon get no physics module and no tag. A type
        /// without a case returns null, so a call such as room.AddChild(CreatePlatform(...)) needs
        /// one of the handled types.
        /// </summary>
        public static SceneItem CreatePlatform(Vector2 position, PlatformType platformType)
        {
            // The item is created before the switch so each case only attaches modules to it; for
            // an unhandled type it is dropped and null is returned.
            SceneItem platform = new SceneItem(Globals.Game, position);
            switch (platformType)
            {
                #region Archer

                case PlatformType.Archer:
                    {
                        // The archer uses its own ArcherDraw and ArcherUpdate, passing 0.5f and
                        // 0.6f through unchanged. It has no physics or Tag, so it does not carry
                        // the "platform" tag the standing platform types receive.
                        platform.AttachModule(new ArcherDraw(platform, Globals.Content.Load<Texture2D>("Textures\\platform_archer")));
                        platform.DrawModule.Depth = 0.6f;
                        platform.AttachModule(new ArcherUpdate(platform, 0.5f, 0.6f));
                        platform.AttachModule(new DestroyOutOfBounds(platform));
                        // Each archer creates one arrow platform to its right. NextDouble() * 400
                        // / 2 gives an X offset from 0 up to just under 200; for example, 0.3
                        // gives 60 pixels. The call recurses into this method with
                        // PlatformType.Arrow, whose case creates no further children, so the
                        // recursion stops after one level.
                        SceneItem child = CreatePlatform(position + (Vector2.UnitX * (float)Globals.Random.NextDouble() * 400 / 2), PlatformType.Arrow);
                        // The arrow goes straight under SceneItem.Root. It is neither returned nor
                        // a child of the archer, so the caller only ever receives the archer.
                        SceneItem.Root.AddChild(child);
                        return platform;
                    }

                #endregion
                #region Arrow

                case PlatformType.Arrow:
                    {
                        platform.AttachModule(new DrawModule(platform, Globals.Content.Load<Texture2D>("Textures\\platform_arrow")));
                        // Origin (0, 8) is shared by the arrow, cloud, log, tutorial log, tree and
                        // both rock platforms. Their dead forms switch to (16, 16), or (16, 8) for
                        // the lava and final-fight rocks.
                        platform.DrawModule.SpriteOrigin = new Vector2(0, 8);
                        platform.DrawModule.Depth = 0.6f;
                        // The second argument is the heading in degrees, as the Comet case shows
                        // when it computes one. Arrows use heading 0 with a randomised last value
                        // of 160 up to just under 210, so two arrows spawned together still
                        // differ.
                        platform.AttachModule(new DirectionalMovement(platform, 0, 0, 160 + (float)Globals.Random.NextDouble() * 50.0f));
                        platform.AttachModule(new BoundingBoxPhysics(platform, Globals.Content.Load<Texture2D>("Textures\\platform_collision"), false));
                        platform.AttachModule(new DestroyOutOfBounds(platform));
                        platform.AttachModule(new PlatformDestroy(platform, platformType));
                        // new string(char[]) makes a separate string instance, but C# string
                        // equality compares by value, so it still equals the literal "platform".
                        // The same pattern is used for every Tag in this class.
                        platform.Tag = new string("platform".ToCharArray());
                        return platform;
                    }

                #endregion
                #region Cloud

                case PlatformType.Cloud:
                    {
                        // Clouds use CloudDrawModule and a HorizontalMovement with 32, 304, 60,
                        // false. The same first two values are given to wasp, smog and parrot
                        // enemies, and the same 60 and false to smog.
                        platform.AttachModule(new CloudDrawModule(platform, Globals.Content.Load<Texture2D>("Textures\\platform_cloud")));
                        platform.DrawModule.SpriteOrigin = new Vector2(0, 8);
                        platform.DrawModule.Depth = 0.6f;
                        platform.AttachModule(new HorizontalMovement(platform, 32, 304, 60, false));
                        platform.AttachModule(new BoundingBoxPhysics(platform, Globals.Content.Load<Texture2D>("Textures\\platform_collision"), false));
                        platform.AttachModule(new DestroyOutOfBounds(platform));
                        platform.AttachModule(new PlatformDestroy(platform, platformType));
                        platform.Tag = new string("platform".ToCharArray());
                        return platform;
                    }

                #endregion
                #region Comet

                case PlatformType.Comet:
                    {
                        // Comets use a 10, 4 AnimatedDraw like the animated enemies. Unlike most
                        // platform types they get no DestroyOutOfBounds module.
                        platform.AttachModule(new AnimatedDraw(platform, Globals.Content.Load<Texture2D>("Textures\\platform_comet"), 10, 4));
                        platform.DrawModule.Depth = 0.6f;
                        platform.AttachModule(new BoundingBoxPhysics(platform, Globals.Content.Load<Texture2D>("Textures\\platform_collision"), false));
                        // 800 / 4 = 200 is the split point. A comet spawned left of X 200 gets a
                        // heading of 10 to 25 degrees. One at or right of 200 gets 155 to 170
                        // degrees, the mirror image about 90 degrees. For example, NextDouble() =
                        // 0.4 gives 16 on the left and 164 on the right.
                        float centerScreen = 800.0f / 4.0f;
                        float angle;
                        if (platform.PositionX < centerScreen)
                        {
                            angle = 10 + (float)Globals.Random.NextDouble() * 15;
                        }
                        else
                        {
                            angle = 170 - (float)Globals.Random.NextDouble() * 15;
                        }
                        // The heading is passed to DirectionalMovement before it is modified, and
                        // the sprite rotation is derived from the same variable afterwards.
                        // Reordering these lines would hand the rotated value to the movement.
                        platform.AttachModule(new DirectionalMovement(platform, angle, 0, 250));
                        // Subtracting 90 turns the heading into a sprite rotation: heading 20
                        // gives Rotation -70, and heading 160 gives 70.
                        angle -= 90;
                        platform.Rotation = angle;
                        platform.AttachModule(new PlatformDestroy(platform, platformType));
                        platform.Tag = new string("platform".ToCharArray());
                        return platform;
                    }

                #endregion
                #region Log

                case PlatformType.Log:
                    {
                        platform.AttachModule(new DrawModule(platform, Globals.Content.Load<Texture2D>("Textures\\platform_log")));
                        // Logs move at heading 90 with 60, while dead platforms use heading 90
                        // with 250. Here the movement module is attached before the origin and
                        // depth are set, which works because the draw module was attached first.
                        platform.AttachModule(new DirectionalMovement(platform, 90, 0, 60));
                        platform.DrawModule.SpriteOrigin = new Vector2(0, 8);
                        platform.DrawModule.Depth = 0.6f;
                        platform.AttachModule(new BoundingBoxPhysics(platform, Globals.Content.Load<Texture2D>("Textures\\platform_collision"), false));
                        platform.AttachModule(new DestroyOutOfBounds(platform));
                        platform.AttachModule(new PlatformDestroy(platform, platformType));
                        platform.Tag = new string("platform".ToCharArray());
                        return platform;
                    }

                #endregion
                #region Tutorial Log
                // Same as Log but with no DirectionalMovement module. The hand-placed layouts in
                // CreateTut2 and CreateTut4 use this type, and Endless6 uses it as the platform
                // type of its pirate and pirate-parrot spawners.
                case PlatformType.TutLog:
                    {
                        platform.AttachModule(new DrawModule(platform, Globals.Content.Load<Texture2D>("Textures\\platform_log")));
                        platform.DrawModule.SpriteOrigin = new Vector2(0, 8);
                        platform.DrawModule.Depth = 0.6f;
                        platform.AttachModule(new BoundingBoxPhysics(platform, Globals.Content.Load<Texture2D>("Textures\\platform_collision"), false));
                        platform.AttachModule(new DestroyOutOfBounds(platform));
                        platform.AttachModule(new PlatformDestroy(platform, platformType));
                        platform.Tag = new string("platform".ToCharArray());
                        return platform;
                    }
                #endregion
                #region Tree

                case PlatformType.Tree:
                    {
                        // Trees match the log setup without movement, plus a decorative branch
                        // created below.
                        platform.AttachModule(new DrawModule(platform, Globals.Content.Load<Texture2D>("Textures\\platform_tree")));
                        platform.DrawModule.SpriteOrigin = new Vector2(0, 8);
                        platform.DrawModule.Depth = 0.6f;
                        platform.AttachModule(new BoundingBoxPhysics(platform, Globals.Content.Load<Texture2D>("Textures\\platform_collision"), false));
                        platform.AttachModule(new DestroyOutOfBounds(platform));
                        platform.AttachModule(new PlatformDestroy(platform, platformType));
                        platform.Tag = new string("platform".ToCharArray());

                        // The branch is given the tree platform as its fourth constructor argument
                        // and is not passed to AddChild. Room builders use the same pattern for
                        // scenery. Random.Next(5) gives TreeBranchDraw a value from 0 to 4.
                        SceneItem branch = new SceneItem(Globals.Game, Vector2.Zero, 0, platform);
                        branch.AttachModule(new TreeBranchDraw(branch, Globals.Content.Load<Texture2D>("Textures\\tree_branch"), Globals.Random.Next(5)));
                        // A depth of 0.61 puts the branch just behind the tree at 0.6.
                        branch.DrawModule.Depth = 0.61f;
                        return platform;
                    }

                #endregion
                #region Cannon
                case PlatformType.Cannon:
                    {
                        // Cannons have no draw module, physics or Tag; CannonUpdate receives 1 and
                        // 1.5f unchanged. Endless6 names Cannon as the platform type of its first
                        // spawner.
                        platform.AttachModule(new CannonUpdate(platform, 1, 1.5f));
                        platform.AttachModule(new DestroyOutOfBounds(platform));
                        return platform;
                    }
                #endregion
                #region Cannon Ball
                case PlatformType.CannonBall:
                    {
                        platform.AttachModule(new DrawModule(platform, Globals.Content.Load<Texture2D>("Textures\\platform_cannonball")));
                        // At 0.2999 the ball sits a hair in front of the ground at 0.3 used by
                        // every room.
                        platform.DrawModule.Depth = 0.2999f; //Almost same as blocks, but a little in front to hide collision.
                        platform.AttachModule(new BoundingBoxPhysics(platform, Globals.Content.Load<Texture2D>("Textures\\platform_collision"), false));
                        // The physics box is shifted 16 pixels left, and the sprite origin is
                        // later set to (16, 16).
                        platform.PhysicsModule.OriginOffset = new Vector2(-16, 0);
                        // This uses the same split at X 200 as Comet, but here the ball is moved
                        // to the opposite edge. A ball requested at X 100 is relocated to
                        // Globals.VERTICAL_LEVEL_WIDTH and its horizontal direction is negated.
                        // One requested at X 250 is moved to -32 and keeps a positive direction.
                        // Either way the direction's X points back toward the side where the ball
                        // was requested.
                        float centerScreen = 800.0f / 4.0f;
                        // X lies between 1 and just under 2, and Y between 0 and just above -0.25.
                        // The launch is therefore mostly horizontal with at most a slight upward
                        // tilt, for example (1.5, -0.1).
                        Vector2 direction = new Vector2(1 + (float)Globals.Random.NextDouble(), (float)Globals.Random.NextDouble() * -0.25f);
                        if (platform.PositionX < centerScreen)
                        {
                            direction.X *= -1;
                            // Only PositionX is overwritten, so the requested Y is kept.
                            platform.PositionX = Globals.VERTICAL_LEVEL_WIDTH;
                        }
                        else
                        {
                            platform.PositionX = -32;
                        }
                        platform.DrawModule.SpriteOrigin = Vector2.One * 16;
                        // GravityUpdate receives the randomised direction, so the direction must
                        // be fully decided before this call.
                        platform.AttachModule(new GravityUpdate(platform, direction, 150, 50, true));
                        platform.AttachModule(new PlatformDestroy(platform, platformType));
                        platform.Tag = new string("platform".ToCharArray());
                        return platform;
                    }

                #endregion
                #region Rock

                case PlatformType.Rock:
                    {
                        // The rock uses two movement modules at once, a slow horizontal one and a
                        // vertical one.
                        platform.AttachModule(new DrawModule(platform, Globals.Content.Load<Texture2D>("Textures\\platform_rock")));
                        platform.DrawModule.SpriteOrigin = new Vector2(0, 8);
                        platform.DrawModule.Depth = 0.6f;
                        // The horizontal movement uses 32, 272, 5, false. The vertical movement is
                        // built around PositionY read back from the item, which at this point
                        // equals position.Y, with 16 and 10.
                        platform.AttachModule(new HorizontalMovement(platform, 32, 272, 5, false));
                        platform.AttachModule(new VerticalMovement(platform, platform.PositionY, 16, 10));
                        platform.AttachModule(new BoundingBoxPhysics(platform, Globals.Content.Load<Texture2D>("Textures\\platform_collision"), false));
                        platform.AttachModule(new DestroyOutOfBounds(platform));
                        platform.AttachModule(new PlatformDestroy(platform, platformType));
                        platform.Tag = new string("platform".ToCharArray());
                        return platform;
                    }
                #endregion
                #region FloatUpRock

                case PlatformType.FloatUpRock:
                    {
                        // This is the rock used in the final fight. CreateArcade9 builds its
                        // starting rocks with the same modules written out inline, while its
                        // RockSpawnTimers are what produce further rocks.
                        platform.AttachModule(new DrawModule(platform, Globals.Content.Load<Texture2D>("Textures\\platform_rock_final_fight")));
                        platform.DrawModule.SpriteOrigin = new Vector2(0, 8);
                        platform.DrawModule.Depth = 0.6f;
                        // The horizontal movement is built around the spawn X with 15 and 5.
                        // Heading 270 is opposite the 90 used by logs and dead platforms.
                        platform.AttachModule(new HorizontalMovement(platform, position.X, 15, 5, false));
                        platform.AttachModule(new DirectionalMovement(platform, 270, 0, 50));
                        platform.AttachModule(new BoundingBoxPhysics(platform, Globals.Content.Load<Texture2D>("Textures\\platform_collision"), false));
                        platform.AttachModule(new DestroyOutOfBounds(platform));
                        platform.AttachModule(new PlatformDestroy(platform, platformType));
                        // The rock is given a 10.5-second Timer carrying a DestroyTimerModule. The
                        // timer is added with AddTimer, and the module is built with both the rock
                        // and the timer, so each must be the matching pair.
                        Timer timer = new Timer(10.5f);
                        timer.AttachTimerModule(new DestroyTimerModule(platform, timer));
                        platform.AddTimer(timer);
                        platform.Tag = new string("platform".ToCharArray());
                        return platform;
                    }

                #endregion
                #region Rock Lava

                case PlatformType.RockLava:
                    {
                        // Lava-field rocks come in two rows, told apart only by their Y.
                        platform.AttachModule(new DrawModule(platform, Globals.Content.Load<Texture2D>("Textures\\platform_rock_lava")));
                        platform.DrawModule.SpriteOrigin = new Vector2(0, 8);
                        platform.DrawModule.Depth = 0.6f;
                        // CreateArcade7 spawns these rocks at Y -232 and -164. Only the -232 row
                        // is strictly below -164, so it gets 50; the -164 row gets 80. A spawn
                        // height between the two, such as -200, would also get 50.
                        if (platform.PositionY < -164.0f)
                        {
                            platform.AttachModule(new DirectionalMovement(platform, 0, 0, 50)); //Highest platform moves slower.
                        }
                        else
                        {
                            platform.AttachModule(new DirectionalMovement(platform, 0, 0, 80));
                        }
                        // Lava rocks also use VerticalMovement around their spawn Y with 16 and
                        // 10, like Rock.
                        platform.AttachModule(new VerticalMovement(platform, platform.PositionY, 16, 10));
                        platform.AttachModule(new BoundingBoxPhysics(platform, Globals.Content.Load<Texture2D>("Textures\\platform_collision"), false));
                        platform.AttachModule(new DestroyOutOfBounds(platform));
                        platform.AttachModule(new PlatformDestroy(platform, platformType));
                        platform.Tag = new string("platform".ToCharArray());
                        return platform;
                    }

                #endregion
                // An unhandled platform type gives null here. CreateDeadEnemy, CreateProjectile
                // and CreateDeadProjectile instead return a bare item.
                default:
                    {
                        return null;
                    }
            }
        }
        #endregion
        #region Dead Platforms

        /// <summary>
        /// Builds what replaces a platform of the given type once it is destroyed. Dead platforms
        /// carry no physics and the Tag "deadPlatform". Arrow, Log, TutLog, Tree and Rock move at
        /// heading 90 with 250, and the first four of these also spin. Archer and Cannon have no
        /// case, so they return null.
        /// </summary>
        public static SceneItem CreateDeadPlatform(Vector2 position, PlatformType platformType)
        {
            SceneItem platform = new SceneItem(Globals.Game, position);
            switch (platformType)
            {
                #region Arrow

                case PlatformType.Arrow:
                    {
                        platform.AttachModule(new DrawModule(platform, Globals.Content.Load<Texture2D>("Textures\\platform_arrow")));
                        // The centred (16, 16) origin gives the spin below a middle pivot instead
                        // of the live platform's (0, 8).
                        platform.DrawModule.SpriteOrigin = new Vector2(16, 16);
                        platform.DrawModule.Depth = 0.6f;
                        platform.AttachModule(new DirectionalMovement(platform, 90, 0, 250));
                        // 720 is two full turns, in the same degree units the dead enemies' 1080
                        // ("3 spins") uses.
                        platform.AttachModule(new RotationUpdate(platform, 720));
                        platform.AttachModule(new DestroyOutOfBounds(platform));
                        platform.Tag = new string("deadPlatform".ToCharArray());
                        return platform;
                    }

                #endregion
                #region Cloud

                case PlatformType.Cloud:
                    {
                        // A dead cloud has no movement: it uses CloudDieDraw with 0.4f and 4f, the
                        // same pair as dead smog and every dead projectile.
                        platform.AttachModule(new CloudDieDraw(platform, Globals.Content.Load<Texture2D>("Textures\\platform_cloud"), 0.4f, 4f));
                        platform.DrawModule.SpriteOrigin = new Vector2(16, 16);
                        platform.DrawModule.Depth = 0.6f;
                        platform.AttachModule(new DestroyOutOfBounds(platform));
                        platform.Tag = new string("deadPlatform".ToCharArray());
                        return platform;
                    }

                #endregion
                #region Log

                case PlatformType.Log:
                    {
                        platform.AttachModule(new DrawModule(platform, Globals.Content.Load<Texture2D>("Textures\\platform_log")));
                        platform.DrawModule.SpriteOrigin = new Vector2(16, 16);
                        platform.DrawModule.Depth = 0.6f;
                        platform.AttachModule(new DirectionalMovement(platform, 90, 0, 250));
                        // GetOneOrNegativeOne picks the spin direction at random, giving 270 or
                        // -270 with equal chance.
                        platform.AttachModule(new RotationUpdate(platform, GetOneOrNegativeOne() * 270));
                        platform.AttachModule(new DestroyOutOfBounds(platform));
                        platform.Tag = new string("deadPlatform".ToCharArray());
                        return platform;
                    }
                #endregion
                #region Tutorial Log
                case PlatformType.TutLog:
                    {
                        platform.AttachModule(new DrawModule(platform, Globals.Content.Load<Texture2D>("Textures\\platform_log")));
                        platform.DrawModule.SpriteOrigin = new Vector2(16, 16);
                        platform.DrawModule.Depth = 0.6f;
                        platform.AttachModule(new DirectionalMovement(platform, 90, 0, 250));
                        // This case is identical to the Log case, including the random spin
                        // direction.
                        platform.AttachModule(new RotationUpdate(platform, GetOneOrNegativeOne() * 270));
                        platform.AttachModule(new DestroyOutOfBounds(platform));
                        platform.Tag = new string("deadPlatform".ToCharArray());
                        return platform;
                    }
                #endregion
                #region Tree

                case PlatformType.Tree:
                    {
                        platform.AttachModule(new DrawModule(platform, Globals.Content.Load<Texture2D>("Textures\\platform_tree")));
                        platform.DrawModule.SpriteOrigin = new Vector2(16, 16);
                        platform.DrawModule.Depth = 0.6f;
                        platform.AttachModule(new DirectionalMovement(platform, 90, 0, 250));
                        // Here the spin direction depends on position instead of chance: trees
                        // right of X 200 get 360, and those at 200 or left of it get -360.
                        if (platform.PositionX > 200)
                        {
                            platform.AttachModule(new RotationUpdate(platform, 360));
                        }
                        else
                        {
                            platform.AttachModule(new RotationUpdate(platform, -360));
                        }
                        platform.AttachModule(new DestroyOutOfBounds(platform));
                        platform.Tag = new string("deadPlatform".ToCharArray());
                        return platform;
                    }

                #endregion
                #region Comet

                case PlatformType.Comet:
                    {
                        // The dead comet reuses the live comet's animation, greyed out by the tint
                        // below.
                        platform.AttachModule(new AnimatedDraw(platform, Globals.Content.Load<Texture2D>("Textures\\platform_comet"), 10, 4));
                        platform.DrawModule.Depth = 0.6f;
                        platform.DrawModule.BlendColorAlpha = Color.Gray;
                        // The direction points from the comet toward the ninja, then Y is negated.
                        // For a comet at (100, -300) and a ninja at (150, -200) it is (50, 100)
                        // before negation and (50, -100) after. Globals.Ninja must exist when this
                        // runs.
                        Vector2 direction = new Vector2(Globals.Ninja.PositionX - position.X, Globals.Ninja.PositionY - position.Y);
                        direction.Y = -direction.Y;
                        float angle = MathHelper.ToDegrees((float)Math.Atan(direction.Y / direction.X));   //Radians to degrees.
                        // GravityUpdate gets 250, 300 and true, while dead enemies pass 800, 0.0f
                        // and false. This case adds no DestroyOutOfBounds module.
                        platform.AttachModule(new GravityUpdate(platform, direction, 250, 300, true));
                        platform.Tag = new string("deadPlatform".ToCharArray());
                        return platform;
                    }

                #endregion
                #region Cannon Ball
                case PlatformType.CannonBall:
                    {
                        platform.AttachModule(new DrawModule(platform, Globals.Content.Load<Texture2D>("Textures\\platform_cannonball")));
                        platform.DrawModule.Depth = 0.2999f; //Almost same as blocks, but a little in front to hide collision.
                        // A DarkGray tint marks the dead ball. It falls with direction (0, 1)
                        // through GravityUpdate and keeps the 0.2999 depth of the live ball.
                        platform.DrawModule.BlendColorAlpha = Color.DarkGray;
                        platform.AttachModule(new GravityUpdate(platform, new Vector2(0, 1), 350, 300, true));
                        platform.Tag = new string("deadPlatform".ToCharArray());
                        return platform;
                    }
                #endregion
                #region Rock

                case PlatformType.Rock:
                    {
                        platform.AttachModule(new DrawModule(platform, Globals.Content.Load<Texture2D>("Textures\\platform_rock")));
                        platform.DrawModule.SpriteOrigin = new Vector2(16, 16);
                        platform.DrawModule.Depth = 0.6f;
                        // A dead rock falls like the others at heading 90 with 250 but gets no
                        // RotationUpdate, so it does not spin.
                        platform.AttachModule(new DirectionalMovement(platform, 90, 0, 250));
                        platform.AttachModule(new DestroyOutOfBounds(platform));
                        platform.Tag = new string("deadPlatform".ToCharArray());
                        return platform;
                    }

                #endregion
                #region Rock Lava

                case PlatformType.RockLava:
                    {
                        // The lava rock breaks in place. It uses AnimateOnceDraw with the break
                        // sheet at 10, 4 and no movement module.
                        platform.AttachModule(new AnimateOnceDraw(platform, Globals.Content.Load<Texture2D>("Textures\\platform_rock_lava_destroy"), 10, 4));
                        // Origin (16, 8) differs from the (16, 16) of the falling dead platforms.
                        platform.DrawModule.SpriteOrigin = new Vector2(16, 8);
                        platform.DrawModule.Depth = 0.6f;
                        // The 0.4-second timer carries a DestroyTimerModule built with this item
                        // and this timer, so the break lasts as long as the timer.
                        Timer timer = new Timer(0.4f);
                        timer.AttachTimerModule(new DestroyTimerModule(platform, timer));
                        platform.AddTimer(timer);
                        platform.AttachModule(new DestroyOutOfBounds(platform));
                        platform.Tag = new string("deadPlatform".ToCharArray());
                        return platform;
                    }

                #endregion
                #region FloatUpRock

                case PlatformType.FloatUpRock:
                    {
                        // The final-fight rock follows the same break pattern as the lava rock,
                        // with its own sheet and another 0.4-second timer.
                        platform.AttachModule(new AnimateOnceDraw(platform, Globals.Content.Load<Texture2D>("Textures\\platform_rock_final_fight_break"), 10, 4));
                        platform.DrawModule.SpriteOrigin = new Vector2(16, 8);
                        platform.DrawModule.Depth = 0.6f;
                        Timer timer = new Timer(0.4f);
                        timer.AttachTimerModule(new DestroyTimerModule(platform, timer));
                        platform.AddTimer(timer);
                        platform.AttachModule(new DestroyOutOfBounds(platform));
                        platform.Tag = new string("deadPlatform".ToCharArray());
                        return platform;
                    }

                #endregion
                // Archer, Cannon and any other type without a case return null.
                default:
                    {
                        return null;
                    }
            }
        }
        #endregion
        #region Enemies
        /// <summary>
        /// Builds a live enemy at position. Bat, Wasp, Smog, TutSmog, Parrot and Demon each get
        /// physics from enemy_collision, DestroyOutOfBounds, an EnemyDestroy naming a type, and the
        /// Tag "enemy". Pirate and PirateParrot are set up differently, and a type without a case
        /// returns null.
        /// </summary>
        public static SceneItem CreateEnemy(Vector2 position, EnemyType enemyType)
        {
            SceneItem enemy = new SceneItem(Globals.Game, position);
            switch (enemyType)
            {
                #region Bat

                case EnemyType.Bat:
                    {
                        // Bats use HorizontalMovement with 96, 240, 100, true. This is a narrower
                        // pair of bounds than the 32, 304 given to wasps, smog and parrots.
                        enemy.AttachModule(new AnimatedDraw(enemy, Globals.Content.Load<Texture2D>("Textures\\enemy_bat"), 10, 4));
                        enemy.AttachModule(new HorizontalMovement(enemy, 96, 240, 100, true));
                        enemy.AttachModule(new BoundingBoxPhysics(enemy, Globals.Content.Load<Texture2D>("Textures\\enemy_collision"), false));
                        enemy.AttachModule(new DestroyOutOfBounds(enemy));
                        enemy.AttachModule(new EnemyDestroy(enemy, EnemyType.Bat));
                        enemy.Tag = new string("enemy".ToCharArray());
                        return enemy;
                    }

                #endregion
                #region Wasp

                case EnemyType.Wasp:
                    {
                        enemy.AttachModule(new AnimatedDraw(enemy, Globals.Content.Load<Texture2D>("Textures\\enemy_wasp"), 10, 4));
                        // Wasps share the bounds of smog and parrots but move at 150 with true.
                        // Parrots use exactly the same values.
                        enemy.AttachModule(new HorizontalMovement(enemy, 32, 304, 150, true));
                        enemy.AttachModule(new BoundingBoxPhysics(enemy, Globals.Content.Load<Texture2D>("Textures\\enemy_collision"), false));
                        enemy.AttachModule(new DestroyOutOfBounds(enemy));
                        enemy.AttachModule(new EnemyDestroy(enemy, EnemyType.Wasp));
                        enemy.Tag = new string("enemy".ToCharArray());
                        return enemy;
                    }

                #endregion
                #region Smog

                case EnemyType.Smog:
                    {
                        enemy.AttachModule(new AnimatedDraw(enemy, Globals.Content.Load<Texture2D>("Textures\\enemy_smog"), 10, 4));
                        // Smog uses 60 and false, the same speed and flag as clouds.
                        enemy.AttachModule(new HorizontalMovement(enemy, 32, 304, 60, false));
                        enemy.AttachModule(new BoundingBoxPhysics(enemy, Globals.Content.Load<Texture2D>("Textures\\enemy_collision"), false));
                        enemy.AttachModule(new DestroyOutOfBounds(enemy));
                        enemy.AttachModule(new EnemyDestroy(enemy, EnemyType.Smog));
                        enemy.Tag = new string("enemy".ToCharArray());
                        return enemy;
                    }
                #endregion
                #region TutSmog
                case EnemyType.TutSmog:
                    {
                        // Tutorial smog has no movement module. It registers with EnemyDestroy as
                        // EnemyType.Smog, and CreateDeadEnemy gives Smog and TutSmog the same dead
                        // form.
                        enemy.AttachModule(new AnimatedDraw(enemy, Globals.Content.Load<Texture2D>("Textures\\enemy_smog"), 10, 4));
                        enemy.AttachModule(new BoundingBoxPhysics(enemy, Globals.Content.Load<Texture2D>("Textures\\enemy_collision"), false));
                        enemy.AttachModule(new DestroyOutOfBounds(enemy));
                        enemy.AttachModule(new EnemyDestroy(enemy, EnemyType.Smog));
                        enemy.Tag = new string("enemy".ToCharArray());
                        return enemy;
                    }
                    #endregion
                #region Pirate :O

                case EnemyType.Pirate:
                    {
                        // The pirate is drawn from the rope texture with origin (9, 0) and driven
                        // by PirateSwingUpdate with 20. It has no physics, DestroyOutOfBounds,
                        // EnemyDestroy or Tag. Endless6 produces pirates from a spawner with
                        // EnemyChance 1.
                        enemy.AttachModule(new DrawModule(enemy,Globals.Content.Load<Texture2D>("Textures\\enemy_rope")));
                        enemy.AttachModule(new PirateSwingUpdate(enemy, 20));
                        enemy.DrawModule.SpriteOrigin = new Vector2(9, 0);
                        
                        return enemy;
                    }
                #endregion
                
                #region Pirate Parrot : O O
                case EnemyType.PirateParrot:
                    {
                        // The pirate parrot is built like the Arcade3 miniboss: an update module
                        // (EndlessBossUpdate, 200, 3), BossDraw, boss_collision physics and the
                        // Tag "miniboss". It has no DestroyOutOfBounds or EnemyDestroy, and
                        // CreateDeadEnemy has no case for it.
                        enemy.AttachModule(new EndlessBossUpdate(enemy, 200, 3));
                        enemy.AttachModule(new BossDraw(enemy, Globals.Content.Load<Texture2D>("Textures\\enemy_pirate_parrot")));
                        // 0.299 is slightly in front of the 0.2999 used by parrots, demons,
                        // bottles and cannon balls.
                        enemy.DrawModule.Depth = 0.299f;
                        enemy.AttachModule(new BoundingBoxPhysics(enemy, Globals.Content.Load<Texture2D>("Textures\\boss_collision"), false));
                        enemy.Tag = new string("miniboss".ToCharArray());
                        return enemy;
                    }
                #endregion

                #region Parrot

                case EnemyType.Parrot:
                    {
                        enemy.AttachModule(new AnimatedDraw(enemy, Globals.Content.Load<Texture2D>("Textures\\enemy_parrot"), 10, 4));
                        enemy.AttachModule(new HorizontalMovement(enemy, 32, 304, 150, true));
                        enemy.AttachModule(new BoundingBoxPhysics(enemy, Globals.Content.Load<Texture2D>("Textures\\enemy_collision"), false));
                        enemy.AttachModule(new DestroyOutOfBounds(enemy));
                        enemy.AttachModule(new EnemyDestroy(enemy, EnemyType.Parrot));
                        // The depth is set after the other modules; any point after the draw
                        // module is attached would do.
                        enemy.DrawModule.Depth = 0.2999f;
                        enemy.Tag = new string("enemy".ToCharArray());
                        return enemy;
                    }

                #endregion
                #region Demon

                case EnemyType.Demon:
                    {
                        enemy.AttachModule(new DrawModule(enemy, Globals.Content.Load<Texture2D>("Textures\\enemy_demon")));
                        enemy.AttachModule(new HorizontalMovement(enemy, 32, 304, 75, true));
                        // Demons add VerticalMovement around their spawn Y (32, 50) on top of
                        // horizontal movement. The DemonTrailSpawner attached here is attached
                        // again to the dead demon.
                        enemy.AttachModule(new VerticalMovement(enemy, enemy.PositionY, 32, 50));
                        enemy.AttachModule(new DemonTrailSpawner(enemy));
                        enemy.AttachModule(new BoundingBoxPhysics(enemy, Globals.Content.Load<Texture2D>("Textures\\enemy_collision"), false));
                        enemy.AttachModule(new DestroyOutOfBounds(enemy));
                        enemy.AttachModule(new EnemyDestroy(enemy, EnemyType.Demon));
                        enemy.DrawModule.Depth = 0.2999f;
                        enemy.Tag = new string("enemy".ToCharArray());
                        return enemy;
                    }
                #endregion
                // Pirate and PirateParrot are handled above, so only types outside this switch
                // reach here.
                default:
                    {
                        return null;
                    }
            }
        }
        #endregion
        #region Dead Enemies
        /// <summary>
        /// Builds the remains of a defeated enemy. Unlike CreateEnemy it breaks out of the switch
        /// and returns the item for any type. A type without a case, such as PirateParrot, yields a
        /// SceneItem with no modules and no Tag rather than null. Falling cases read Globals.Ninja,
        /// so the ninja must exist.
        /// </summary>
        public static SceneItem CreateDeadEnemy(Vector2 position, EnemyType enemyType)
        {
            SceneItem enemy = new SceneItem(Globals.Game, position);
            switch (enemyType)
            {
                #region Bat

                case EnemyType.Bat:
                    {
                        enemy.AttachModule(new AnimatedDraw(enemy, Globals.Content.Load<Texture2D>("Textures\\enemy_bat"), 10, 4));
                        // Depth 0.6 puts dead enemies behind the ninja and ground, level with
                        // platforms.
                        enemy.DrawModule.Depth = 0.6f;
                        // The launch direction points away from the ninja. An enemy at (150, -400)
                        // with the ninja at (100, -350) gives (50, -50), so it flies up and to the
                        // right. The direction is computed once here and is not updated
                        // afterwards.
                        enemy.AttachModule(new GravityUpdate(enemy, new Vector2(position.X - Globals.Ninja.PositionX, position.Y - Globals.Ninja.PositionY), 800, 0.0f, false));
                        enemy.AttachModule(new RotationUpdate(enemy, 1080));   //1080 degrees, 3 spins.
                        enemy.AttachModule(new DestroyOutOfBounds(enemy));
                        // Every case in this method pairs the centred (16, 16) origin with a +16
                        // shift on both axes. With XNA-style sprite origins, that keeps a sprite
                        // centred at (16, 16) drawn where the live enemy stood, while the spin
                        // pivots on its middle.
                        enemy.DrawModule.SpriteOrigin = (Vector2.One * 16);
                        enemy.PositionX += 16;
                        enemy.PositionY += 16;
                        enemy.Tag = new string("deadEnemy".ToCharArray());
                        break;
                    }

                #endregion
                #region Wasp

                case EnemyType.Wasp:
                    {
                        enemy.AttachModule(new AnimatedDraw(enemy, Globals.Content.Load<Texture2D>("Textures\\enemy_wasp"), 10, 4));
                        enemy.DrawModule.Depth = 0.6f;
                        enemy.AttachModule(new GravityUpdate(enemy, new Vector2(position.X - Globals.Ninja.PositionX, position.Y - Globals.Ninja.PositionY), 800, 0.0f, false));
                        enemy.AttachModule(new RotationUpdate(enemy, 1080));   //1080 degrees, 3 spins.
                        enemy.AttachModule(new DestroyOutOfBounds(enemy));
                        enemy.DrawModule.SpriteOrigin = (Vector2.One * 16);
                        enemy.PositionX += 16;
                        enemy.PositionY += 16;
                        enemy.Tag = new string("deadEnemy".ToCharArray());
                        break;
                    }

                #endregion
                #region Smog

                // Both smog kinds share one dead form: a CloudDieDraw puff from enemy_smog_dead
                // with 0.4f and 4f, no movement or rotation, and the Tag "deadEnemy".
                case EnemyType.Smog:
                case EnemyType.TutSmog:
                    {
                        enemy.AttachModule(new CloudDieDraw(enemy, Globals.Content.Load<Texture2D>("Textures\\enemy_smog_dead"), 0.4f, 4f));
                        enemy.AttachModule(new DestroyOutOfBounds(enemy));
                        enemy.Tag = new string("deadEnemy".ToCharArray());

                        // The origin and offset are applied after the tag. Order does not matter
                        // here because nothing reads them before the item is returned.
                        enemy.DrawModule.SpriteOrigin = (Vector2.One * 16);
                        enemy.PositionX += 16;
                        enemy.PositionY += 16;

                        break;
                    }

                #endregion
                #region Pirate

                case EnemyType.Pirate:
                    {
                        // The dead pirate uses the enemy_pirate sheet, not the rope texture the
                        // live pirate draws.
                        enemy.AttachModule(new AnimatedDraw(enemy, Globals.Content.Load<Texture2D>("Textures\\enemy_pirate"), 10, 4));
                        enemy.DrawModule.Depth = 0.6f;
                        enemy.AttachModule(new GravityUpdate(enemy, new Vector2(position.X - Globals.Ninja.PositionX, position.Y - Globals.Ninja.PositionY), 800, 0.0f, false));
                        enemy.AttachModule(new RotationUpdate(enemy, 1080));   //1080 degrees, 3 spins.
                        enemy.AttachModule(new DestroyOutOfBounds(enemy));
                        enemy.DrawModule.SpriteOrigin = (Vector2.One * 16);
                        enemy.PositionX += 16;
                        enemy.PositionY += 16;
                        enemy.Tag = new string("deadEnemy".ToCharArray());
                        break;
                    }
                #endregion

                #region Parrot

                case EnemyType.Parrot:
                    {
                        enemy.AttachModule(new AnimatedDraw(enemy, Globals.Content.Load<Texture2D>("Textures\\enemy_parrot"), 10, 4));
                        enemy.DrawModule.Depth = 0.6f;
                        enemy.AttachModule(new GravityUpdate(enemy, new Vector2(position.X - Globals.Ninja.PositionX, position.Y - Globals.Ninja.PositionY), 800, 0.0f, false));
                        enemy.AttachModule(new RotationUpdate(enemy, 1080));   //1080 degrees, 3 spins.
                        enemy.AttachModule(new DestroyOutOfBounds(enemy));
                        enemy.DrawModule.SpriteOrigin = (Vector2.One * 16);

                        // The depth is assigned twice. The later 0.2999 wins, so dead parrots stay
                        // at the live parrot's depth instead of 0.6.
                        enemy.DrawModule.Depth = 0.2999f;
                        enemy.PositionX += 16;
                        enemy.PositionY += 16;
                        enemy.Tag = new string("deadEnemy".ToCharArray());
                        break;
                    }

                #endregion
                #region Demon

                case EnemyType.Demon:
                    {
                        // This case uses AnimatedDraw with 10, 1 instead of 10, 4. The dead demon
                        // keeps a DemonTrailSpawner, and its depth ends at 0.2999 after the
                        // earlier 0.6.
                        enemy.AttachModule(new AnimatedDraw(enemy, Globals.Content.Load<Texture2D>("Textures\\enemy_demon"), 10, 1));
                        enemy.DrawModule.Depth = 0.6f;
                        enemy.AttachModule(new GravityUpdate(enemy, new Vector2(position.X - Globals.Ninja.PositionX, position.Y - Globals.Ninja.PositionY), 800, 0.0f, false));
                        enemy.AttachModule(new RotationUpdate(enemy, 1080));   //1080 degrees, 3 spins.
                        enemy.AttachModule(new DemonTrailSpawner(enemy));
                        enemy.AttachModule(new DestroyOutOfBounds(enemy));
                        enemy.DrawModule.SpriteOrigin = (Vector2.One * 16);
                        enemy.DrawModule.Depth = 0.2999f;
                        enemy.PositionX += 16;
                        enemy.PositionY += 16;
                        enemy.Tag = new string("deadEnemy".ToCharArray());
                        break;
                    }
                #endregion
            }

            // Reached for every type, including those with no case.
            return enemy;
        }
        #endregion
        #region Ninja
        /// <summary>
        /// Builds the player with level as its fourth constructor argument; every caller here also
        /// passes the result to room.AddChild. nextRoom goes to NinjaUpdate, which is how each
        /// playable room names what follows it. Depth 0.2 draws the ninja in front of ground at 0.3
        /// and platforms at 0.6, and behind UI at 0.14 and lower.
        /// </summary>
        public static SceneItem CreateNinja(SceneItem level, Room nextRoom)
        {
            SceneItem ninja = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, level);
            ninja.AttachModule(new NinjaUpdate(ninja,nextRoom));
            // NinjaDraw receives five textures in this order: ninja, shuriken, ninja_run,
            // ninja_offscreen_up, ninja_offscreen_down. The order must match its constructor.
            ninja.AttachModule(new NinjaDraw(ninja, Globals.Content.Load<Texture2D>("Textures//ninja"), Globals.Content.Load<Texture2D>("Textures//shuriken"), Globals.Content.Load<Texture2D>("Textures//ninja_run"), Globals.Content.Load<Texture2D>("Textures//ninja_offscreen_up"), Globals.Content.Load<Texture2D>("Textures//ninja_offscreen_down")));
            ninja.DrawModule.Depth = 0.2f;
            // Ninja physics reuses the enemy_collision texture and passes true, while every
            // BoundingBoxPhysics in this class passes false.
            ninja.AttachModule(new NinjaPhysics(ninja, Globals.Content.Load<Texture2D>("Textures//enemy_collision"), true));
            ninja.AttachModule(new NinjaCollision(ninja));
            return ninja;
        }
        #endregion
        #region Projectiles
        /// <summary>
        /// This overload places the projectile at Vector2.Zero. For Lava that means PositionX is 0,
        /// so the throw always goes to the right.
        /// </summary>
        public static SceneItem CreateProjectile(ProjectileType projectileType)
        {
            return CreateProjectile(projectileType, Vector2.Zero);
        }

        /// <summary>
        /// Builds a projectile at position, parented to SceneItem.Root through the constructor, and
        /// tags handled types "projectile". A type with no case, such as DemonlordFireball, returns
        /// a root-parented item with no modules.
        /// </summary>
        public static SceneItem CreateProjectile(ProjectileType projectileType, Vector2 position)
        {
            SceneItem projectile = new SceneItem(Globals.Game, position, 0.0f, SceneItem.Root);
            switch (projectileType)
            {
                #region Fire Ball

                case ProjectileType.FireBall:
                    {
                        projectile.AttachModule(new AnimatedDraw(projectile, Globals.Content.Load<Texture2D>("Textures//projectile_fireball"), 10, 4));
                        // Fireballs move at heading 90 with 300, use an origin of (8, 0) and sit
                        // at depth 0.4.
                        projectile.AttachModule(new DirectionalMovement(projectile, 90, 0, 300));
                        projectile.AttachModule(new BoundingBoxPhysics(projectile, Globals.Content.Load<Texture2D>("Textures//projectile_collision"), false));
                        projectile.AttachModule(new ProjectileDestroy(projectile, ProjectileType.FireBall));
                        projectile.AttachModule(new DestroyOutOfBounds(projectile));
                        projectile.DrawModule.Depth = 0.4f;
                        projectile.DrawModule.SpriteOrigin = new Vector2(8, 0);
                        projectile.Tag = new string("projectile".ToCharArray());
                        break;
                    }

                #endregion
                #region Lightning

                case ProjectileType.Lightning:
                    {
                        // Lightning moves at 550, almost twice the speed of the other projectiles,
                        // and has its own lightning_collision box.
                        projectile.AttachModule(new LightningDraw(projectile, Globals.Content.Load<Texture2D>("Textures//projectile_lightning")));
                        projectile.AttachModule(new DirectionalMovement(projectile, 90, 0, 550));
                        projectile.AttachModule(new BoundingBoxPhysics(projectile, Globals.Content.Load<Texture2D>("Textures//lightning_collision"), false));
                        projectile.AttachModule(new ProjectileDestroy(projectile, ProjectileType.Lightning));
                        projectile.AttachModule(new DestroyOutOfBounds(projectile));
                        projectile.DrawModule.Depth = 0.4f;
                        projectile.DrawModule.SpriteOrigin = new Vector2(8, 0);
                        projectile.Tag = new string("projectile".ToCharArray());
                        break;
                    }

                #endregion
                #region Plasma

                case ProjectileType.Plasma:
                    {
                        // Plasma uses a plain DrawModule and sets no sprite origin.
                        projectile.AttachModule(new DrawModule(projectile, Globals.Content.Load<Texture2D>("Textures//projectile_plasma")));
                        projectile.AttachModule(new DirectionalMovement(projectile, 90, 0, 300));
                        projectile.AttachModule(new BoundingBoxPhysics(projectile, Globals.Content.Load<Texture2D>("Textures//projectile_collision"), false));
                        projectile.AttachModule(new ProjectileDestroy(projectile, ProjectileType.Plasma));
                        projectile.AttachModule(new DestroyOutOfBounds(projectile));
                        projectile.DrawModule.Depth = 0.4f;
                        projectile.Tag = new string("projectile".ToCharArray());
                        break;
                    }
                #endregion
                #region Bottle
                case ProjectileType.Bottle:
                    {
                        projectile.AttachModule(new AnimatedDraw(projectile, Globals.Content.Load<Texture2D>("Textures//projectile_bottle"), 10, 4));
                        projectile.AttachModule(new DirectionalMovement(projectile, 90, 0, 300));
                        projectile.AttachModule(new BoundingBoxPhysics(projectile, Globals.Content.Load<Texture2D>("Textures//projectile_collision"), false));
                        projectile.AttachModule(new ProjectileDestroy(projectile, ProjectileType.Bottle));
                        projectile.AttachModule(new DestroyOutOfBounds(projectile));
                        // Bottles sit at 0.2999, in front of the 0.4 used by the other
                        // projectiles.
                        projectile.DrawModule.Depth = 0.2999f;
                        projectile.DrawModule.SpriteOrigin = new Vector2(8, 0);
                        projectile.Tag = new string("projectile".ToCharArray());
                        break;
                    }
                #endregion
                #region Lava
                case ProjectileType.Lava:
                    {
                        // Lava is thrown away from its side. A projectile spawned right of X 200
                        // gets a horizontal component of -1 to -3; otherwise it gets +1 to +3, and
                        // Y is -√3 in both cases. For example, NextDouble() = 0.5 gives (-2,
                        // -1.732) on the right, about 41 degrees above horizontal.
                        if (projectile.PositionX > 200)
                        {
                            // GravityUpdate here takes 200, 80 and false.
                            projectile.AttachModule(new GravityUpdate(projectile, new Vector2(-(1.0f + (float)Globals.Random.NextDouble() * 2.0f), -SQRT_THREE), 200, 80, false));
                        }
                        else
                        {
                            projectile.AttachModule(new GravityUpdate(projectile, new Vector2(1.0f + (float)Globals.Random.NextDouble() * 2.0f, -SQRT_THREE), 200, 80, false));
                        }
                        projectile.AttachModule(new DrawModule(projectile, Globals.Content.Load<Texture2D>("Textures\\boss_flame")));
                        // Half scale with an origin of (32, 32). The 360 RotationUpdate below
                        // spins the sprite around that point.
                        projectile.DrawModule.Scale = new Vector2(1.0f / 2.0f);
                        projectile.DrawModule.SpriteOrigin = new Vector2(32);
                        projectile.AttachModule(new BoundingBoxPhysics(projectile, Globals.Content.Load<Texture2D>("Textures//projectile_collision"), false));
                        projectile.AttachModule(new RotationUpdate(projectile, 360));
                        projectile.AttachModule(new DestroyOutOfBounds(projectile));
                        // LavaProjectileUpdate is the only lava-specific update module; the rest
                        // is shared with other projectiles.
                        projectile.AttachModule(new LavaProjectileUpdate(projectile));
                        projectile.Tag = new string("projectile".ToCharArray());
                        projectile.DrawModule.Depth = 0.4f;
                        break;
                    }
                #endregion
            }
            return projectile;
        }
        #endregion
        #region Dead Projectiles

        /// <summary>
        /// This overload uses a rotation of 0.
        /// </summary>
        public static SceneItem CreateDeadProjectile(Vector2 position, ProjectileType projectileType)
        {
            return CreateDeadProjectile(position, projectileType, 0.0f);
        }

        /// <summary>
        /// Builds the short-lived remains of a projectile at position, with the given rotation
        /// applied at construction and the Tag "deadProjectile". Every handled case uses
        /// CloudDieDraw with 0.4f and 4f plus DestroyOutOfBounds. Lava and any other type without a
        /// case return an item with no modules.
        /// </summary>
        public static SceneItem CreateDeadProjectile(Vector2 position, ProjectileType projectileType, float rotation)
        {
            SceneItem projectile = new SceneItem(Globals.Game, position, rotation);
            switch (projectileType)
            {
                #region Fire Ball

                case ProjectileType.FireBall:
                    {
                        projectile.AttachModule(new CloudDieDraw(projectile, Globals.Content.Load<Texture2D>("Textures//projectile_fireball_die"), 0.4f, 4f));
                        projectile.AttachModule(new DestroyOutOfBounds(projectile));
                        projectile.Tag = new string("deadProjectile".ToCharArray());
                        // Fireball remains use the (16, 16) origin without the +16 position shift
                        // that Lightning, Plasma and Bottle apply.
                        projectile.DrawModule.SpriteOrigin = new Vector2(16, 16);
                        break;
                    }
                #endregion
                #region Demonlord Fire Ball

                case ProjectileType.DemonlordFireball:
                    {
                        projectile.AttachModule(new CloudDieDraw(projectile, Globals.Content.Load<Texture2D>("Textures//projectile_fireball_demonlord_die"), 0.4f, 4f));
                        projectile.AttachModule(new DestroyOutOfBounds(projectile));
                        projectile.Tag = new string("deadProjectile".ToCharArray());
                        projectile.DrawModule.SpriteOrigin = new Vector2(16, 16);
                        break;
                    }
                #endregion
                #region Lightning

                case ProjectileType.Lightning:
                    {
                        projectile.AttachModule(new CloudDieDraw(projectile, Globals.Content.Load<Texture2D>("Textures//projectile_lightning_die"), 0.4f, 4f));
                        projectile.AttachModule(new DestroyOutOfBounds(projectile));
                        projectile.Tag = new string("deadProjectile".ToCharArray());
                        // The origin (16, 32) combined with a +16 shift on both axes places the
                        // lightning puff differently from the others, which use (16, 16).
                        projectile.DrawModule.SpriteOrigin = new Vector2(16, 32);
                        projectile.PositionX += 16;
                        projectile.PositionY += 16;
                        break;
                    }

                #endregion
                #region Plasma

                case ProjectileType.Plasma:
                    {
                        // Plasma reuses its live texture for the puff instead of a separate "die"
                        // sheet.
                        projectile.AttachModule(new CloudDieDraw(projectile, Globals.Content.Load<Texture2D>("Textures//projectile_plasma"), 0.4f, 4f));
                        projectile.AttachModule(new DestroyOutOfBounds(projectile));
                        projectile.Tag = new string("deadProjectile".ToCharArray());
                        projectile.DrawModule.SpriteOrigin = new Vector2(16, 16);
                        projectile.PositionX += 16;
                        projectile.PositionY += 16;
                        break;
                    }
                #endregion
                #region Bottle
                case ProjectileType.Bottle:
                    {
                        // Bottle remains reuse the boss_flame texture, the same one the Lava
                        // projectile draws.
                        projectile.AttachModule(new CloudDieDraw(projectile, Globals.Content.Load<Texture2D>("Textures//boss_flame"), 0.4f, 4f));
                        projectile.AttachModule(new DestroyOutOfBounds(projectile));
                        projectile.Tag = new string("deadProjectile".ToCharArray());
                        projectile.DrawModule.SpriteOrigin = new Vector2(16, 16);
                        projectile.PositionX += 16;
                        projectile.PositionY += 16;
                        break;
                    }
                #endregion
            }

            return projectile;
        }
        #endregion
        #region Rooms

        /// <summary>
        /// The first screen: the intro image at depth 1.0 driven by IntroScreenUpdate with 1000. It
        /// sets no Globals and shows no message.
        /// </summary>
        public static SceneItem CreateInitialRoom()
        {
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);

            room.AttachModule(new DrawModule(room, Globals.Content.Load<Texture2D>("Textures//intro_screen")));
            room.DrawModule.Depth = 1.0f;
            room.AttachModule(new IntroScreenUpdate(room, 1000));
            return room;
        }

        /// <summary>
        /// Shows two control images through StoryScreenDraw with a null text list, leading back to
        /// Room.MainMenu. ShowMessage switches the shared message to FinishLevel.
        /// </summary>
        public static SceneItem CreateShowControls()
        {
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);

            List<Texture2D> sprites = new List<Texture2D>();
            sprites.Add(Globals.Content.Load<Texture2D>("Textures//ui_controls"));
            sprites.Add(Globals.Content.Load<Texture2D>("Textures//ui_controls2"));

            room.AttachModule(new StoryScreenDraw(room, sprites, null, Room.MainMenu));

            ObjectFactory.ShowMessage(DisplayText.FinishLevel);
            return room;
        }

        /// <summary>
        /// The loading screen, driven by LoadingScreenUpdate, at the 0.12 depth used by full-screen
        /// panels.
        /// </summary>
        public static SceneItem CreateGetConrollerRoom()
        {
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);

            room.AttachModule(new DrawModule(room, Globals.Content.Load<Texture2D>("Textures//bkg_load_screen")));
            room.DrawModule.Depth = 0.12f;
            room.AttachModule(new LoadingScreenUpdate(room));
            ObjectFactory.ShowMessage(DisplayText.FinishLevel);
            return room;
        }

        /// <summary>
        /// Builds the title menu, resets the score keeper and starts "mus_level".
        /// </summary>
        public static SceneItem CreateMainMenu()
        {
            SceneItem room = new SceneItem(Globals.Game, new Vector2(0f, 0f));

            room.AttachModule(new DrawModule(room, Globals.Content.Load<Texture2D>("Textures//bkg_title")));
            room.AttachModule(new MenuUpdate(room));
            // Depth 0.12 is shared by the menu and the other full-screen panels, just behind UI
            // text at 0.11.
            room.DrawModule.Depth = 0.12f;

            //Reset score keeper here because every endless room returns here after completing.
            ScoreKeeper.ResetScoreKeeper();
            // The menu sets no level Globals, so the next room builder sets them.
            Globals.Audio.PlayMusic("mus_level");

            return room;
        }

        #region Endless/Arcade Rooms
        /// <summary>
        /// Endless waterfall room. It has an EndlessFade, an unbounded LevelLength and a ninja
        /// whose next room is the leaderboard. One UpPlatformSpawner fed by a PlatformContainer
        /// produces logs with bats, and EndlessUpdate receives that spawner, no projectile timer
        /// and Room.EndlessOne. Its DifficultySettings lookups use row 0, column 1 rather than
        /// Globals.DifficultyLevel.
        /// </summary>
        public static SceneItem CreateEndless1()
        {
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);

            room.AttachModule(new EndlessFade(room, Globals.Content.Load<Texture2D>("Textures\\enemy_collision")));
            Globals.LevelDirection = LevelDirection.Up;
            // float.MaxValue replaces the 7500 used by arcade rooms and the 800 to 1000 used by
            // tutorials.
            Globals.LevelLength = float.MaxValue;

            // The ninja's next room is Room.Leaderboard in every endless room.
            room.AddChild(ObjectFactory.CreateNinja(room, Room.Leaderboard));

            // Scenery layers: the waterfall at 0.99 sits just in front of the background at 1.0,
            // and the ground at (0, -32) sits at 0.3.
            SceneItem waterfall = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, room);
            waterfall.AttachModule(new WaterfallDraw(waterfall, Globals.Content.Load<Texture2D>("Textures\\scenery_waterfall"), 0.5f));
            waterfall.DrawModule.Depth = 0.99f;
            SceneItem background = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, room);
            background.AttachModule(new SceneryDraw(background, Globals.Content.Load<Texture2D>("Textures\\bkg_waterfall"), 0.5f));
            background.DrawModule.Depth = 1.0f;
            SceneItem ground = new SceneItem(Globals.Game, new Vector2(0, -32), 0.0f, room);
            ground.AttachModule(new DrawModule(ground, Globals.Content.Load<Texture2D>("Textures\\ground_waterfall")));
            ground.DrawModule.Depth = 0.3f;

            UpPlatformSpawner upSpawner = new UpPlatformSpawner(room);
            PlatformContainer container = new PlatformContainer();
            // Column 1 is fixed in every endless room, so changing Globals.DifficultyLevel does
            // not change endless spawning.
            container.DistanceRange = DifficultySettings.PlatformRange[0, 1];
            container.Enemy = EnemyType.Bat;
            container.EnemyChance = DifficultySettings.EnemySpawnChance[0, 1];
            // LastPlatform starts null, so the spawner begins with no previous platform recorded.
            container.LastPlatform = null;
            container.MinDistance = DifficultySettings.MinPlatformDistance[0, 1];
            // The first gap is MinDistance plus a random share of DistanceRange. With MinDistance
            // 100 and range 20, the tutorial values, it falls between 100 and just under 120.
            container.NextDistance = container.MinDistance + (float)Globals.Random.NextDouble() * container.DistanceRange;
            container.Platform = PlatformType.Log;
            // Placement values handed to the spawner: 64 and 240 here, while Endless3 to Endless5
            // use 16 and 0.
            container.MinPosition = 64;
            container.PositionRange = 240;
            // The container is added to the spawner, and the spawner is attached to the room,
            // before the same spawner is handed to EndlessUpdate.
            upSpawner.AddPlatform(container);
            room.AttachModule(upSpawner);

            room.AttachModule(new EndlessUpdate(room, upSpawner, null, Room.EndlessOne));

            // Endless rooms read entry 2 of MaxShields and MaxDoubleJumps whatever the difficulty.
            // ShieldOn is reset because it is a global that a previous room may have left set.
            Globals.NumberOfShields = DifficultySettings.MaxShields[2];
            Globals.NumberOfDoubleJumps = DifficultySettings.MaxDoubleJumps[2];
            Globals.ShieldOn = false;

            Globals.Audio.PlayMusic("mus_level");

            return room;
        }

        /// <summary>
        /// Forest variant of CreateEndless1: row 1, trees with wasps and Room.EndlessTwo. The tree
        /// scenery sits at X 184 and passes SceneryDraw an extra 8.
        /// </summary>
        public static SceneItem CreateEndless2()
        {
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);

            room.AttachModule(new EndlessFade(room, Globals.Content.Load<Texture2D>("Textures\\enemy_collision")));
            Globals.LevelDirection = LevelDirection.Up;
            Globals.LevelLength = float.MaxValue;
            room.AddChild(ObjectFactory.CreateNinja(room, Room.Leaderboard));

            // The same local is reused for the second layer, so only the last background is still
            // referenced afterwards; both were already attached to the room through the
            // constructor.
            SceneItem background = new SceneItem(Globals.Game, new Vector2(184, 0), 0.0f, room);
            background.AttachModule(new SceneryDraw(background, Globals.Content.Load<Texture2D>("Textures\\scenery_tree"), 1, 8));
            background.DrawModule.Depth = 0.99f;

            background = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, room);
            background.AttachModule(new SceneryDraw(background, Globals.Content.Load<Texture2D>("Textures\\bkg_clouds"), 0.5f));
            background.DrawModule.Depth = 1.0f;

            SceneItem ground = new SceneItem(Globals.Game, new Vector2(0, -32), 0.0f, room);
            ground.AttachModule(new DrawModule(ground, Globals.Content.Load<Texture2D>("Textures\\ground_forest")));
            ground.DrawModule.Depth = 0.3f;

            UpPlatformSpawner upSpawner = new UpPlatformSpawner(room);
            PlatformContainer container = new PlatformContainer();
            container.DistanceRange = DifficultySettings.PlatformRange[1, 1];
            container.Enemy = EnemyType.Wasp;
            container.EnemyChance = DifficultySettings.EnemySpawnChance[1, 1];
            container.LastPlatform = null;
            container.MinDistance = DifficultySettings.MinPlatformDistance[1, 1];
            container.NextDistance = container.MinDistance + (float)Globals.Random.NextDouble() * container.DistanceRange;
            container.Platform = PlatformType.Tree;
            container.MinPosition = 64;
            container.PositionRange = 240;
            upSpawner.AddPlatform(container);
            room.AttachModule(upSpawner);

            room.AttachModule(new EndlessUpdate(room, upSpawner, null, Room.EndlessTwo));
            Globals.NumberOfShields = DifficultySettings.MaxShields[2];
            Globals.NumberOfDoubleJumps = DifficultySettings.MaxDoubleJumps[2];
            Globals.ShieldOn = false;

            Globals.Audio.PlayMusic("mus_level");

            return room;
        }

        /// <summary>
        /// Castle variant: row 3, archers with bats, and a fireball ProjectileSpawnTimer. That
        /// timer is also handed to EndlessUpdate, unlike in rooms without projectiles, which pass
        /// null.
        /// </summary>
        public static SceneItem CreateEndless3()
        {
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);

            room.AttachModule(new EndlessFade(room, Globals.Content.Load<Texture2D>("Textures\\enemy_collision")));
            Globals.LevelDirection = LevelDirection.Up;
            Globals.LevelLength = float.MaxValue;

            room.AddChild(ObjectFactory.CreateNinja(room, Room.Leaderboard));

            // The first shot waits MinProjectileSpawn. ProjectileSpawnTimer then receives the same
            // minimum and the ProjectileSpawnRange, and the timer is registered on the room with
            // AddTimer.
            Timer projectileTimer = new Timer(DifficultySettings.MinProjectileSpawn[3, 1]);
            ProjectileSpawnTimer projectileSpawn = new ProjectileSpawnTimer(room, projectileTimer, DifficultySettings.MinProjectileSpawn[3, 1], DifficultySettings.ProjectileSpawnRange[3, 1], ProjectileType.FireBall);
            projectileTimer.AttachTimerModule(projectileSpawn);
            room.AddTimer(projectileTimer);

            SceneItem background = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, room);
            background.AttachModule(new SceneryDraw(background, Globals.Content.Load<Texture2D>("Textures\\scenery_castle"), 1));
            background.DrawModule.Depth = 0.99f;

            background = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, room);
            background.AttachModule(new SceneryDraw(background, Globals.Content.Load<Texture2D>("Textures\\bkg_clouds"), 0.5f));
            background.DrawModule.Depth = 1.0f;

            SceneItem ground = new SceneItem(Globals.Game, new Vector2(0, -32), 0.0f, room);
            ground.AttachModule(new DrawModule(ground, Globals.Content.Load<Texture2D>("Textures\\ground_castle")));
            ground.DrawModule.Depth = 0.3f;

            UpPlatformSpawner upSpawner = new UpPlatformSpawner(room);
            PlatformContainer container = new PlatformContainer();
            container.DistanceRange = DifficultySettings.PlatformRange[3, 1];
            container.Enemy = EnemyType.Bat;
            container.EnemyChance = DifficultySettings.EnemySpawnChance[3, 1];
            container.LastPlatform = null;
            container.MinDistance = DifficultySettings.MinPlatformDistance[3, 1];
            // NextDistance starts at exactly MinDistance. MinPosition 16 with PositionRange 0
            // gives every archer the same placement value, unlike the randomised log and tree
            // rooms.
            container.NextDistance = container.MinDistance;
            container.Platform = PlatformType.Archer;
            container.MinPosition = 16;
            container.PositionRange = 0;
            upSpawner.AddPlatform(container);
            room.AttachModule(upSpawner);
            room.AttachModule(new EndlessUpdate(room, upSpawner, projectileTimer, Room.EndlessThree));

            Globals.NumberOfShields = DifficultySettings.MaxShields[2];
            Globals.NumberOfDoubleJumps = DifficultySettings.MaxDoubleJumps[2];
            Globals.ShieldOn = false;

            Globals.Audio.PlayMusic("mus_level");

            return room;
        }

        /// <summary>
        /// Sky variant: row 4, clouds with smog, and lightning projectiles. It uses SpaceDraw with
        /// bkg_sky as its only background layer.
        /// </summary>
        public static SceneItem CreateEndless4()
        {
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);

            room.AttachModule(new EndlessFade(room, Globals.Content.Load<Texture2D>("Textures\\enemy_collision")));
            Globals.LevelDirection = LevelDirection.Up;
            Globals.LevelLength = float.MaxValue;

            room.AddChild(ObjectFactory.CreateNinja(room, Room.Leaderboard));

            Timer projectileTimer = new Timer(DifficultySettings.MinProjectileSpawn[4, 1]);
            ProjectileSpawnTimer projectileSpawn = new ProjectileSpawnTimer(room, projectileTimer, DifficultySettings.MinProjectileSpawn[4, 1], DifficultySettings.ProjectileSpawnRange[4, 1], ProjectileType.Lightning);
            projectileTimer.AttachTimerModule(projectileSpawn);
            room.AddTimer(projectileTimer);

            SceneItem background = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, room);
            background.AttachModule(new SpaceDraw(background, Globals.Content.Load<Texture2D>("Textures\\bkg_sky")));
            background.DrawModule.Depth = 1.0f;

            SceneItem ground = new SceneItem(Globals.Game, new Vector2(0, -32), 0.0f, room);
            ground.AttachModule(new DrawModule(ground, Globals.Content.Load<Texture2D>("Textures\\ground_sky")));
            ground.DrawModule.Depth = 0.3f;

            UpPlatformSpawner upSpawner = new UpPlatformSpawner(room);
            PlatformContainer container = new PlatformContainer();
            container.DistanceRange = DifficultySettings.PlatformRange[4, 1];
            container.Enemy = EnemyType.Smog;
            container.EnemyChance = DifficultySettings.EnemySpawnChance[4, 1];
            container.LastPlatform = null;
            container.MinDistance = DifficultySettings.MinPlatformDistance[4, 1];
            container.NextDistance = container.MinDistance;
            container.Platform = PlatformType.Cloud;
            container.MinPosition = 16;
            container.PositionRange = 0;
            upSpawner.AddPlatform(container);
            room.AttachModule(upSpawner);
            room.AttachModule(new EndlessUpdate(room, upSpawner, projectileTimer, Room.EndlessFour));

            Globals.NumberOfShields = DifficultySettings.MaxShields[2];
            Globals.NumberOfDoubleJumps = DifficultySettings.MaxDoubleJumps[2];
            Globals.ShieldOn = false;

            Globals.Audio.PlayMusic("mus_level");

            return room;
        }

        /// <summary>
        /// Demon-lord variant: row 8, rocks with demons, no projectile timer, plus the demon lord
        /// body set up below.
        /// </summary>
        public static SceneItem CreateEndless5()
        {
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);

            room.AttachModule(new EndlessFade(room, Globals.Content.Load<Texture2D>("Textures\\enemy_collision")));
            Globals.LevelDirection = LevelDirection.Up;
            Globals.LevelLength = float.MaxValue;

            room.AddChild(ObjectFactory.CreateNinja(room, Room.Leaderboard));

            SceneItem background = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, room);
            background.AttachModule(new HellSceneryDraw(background, Globals.Content.Load<Texture2D>("Textures\\scenery_demonlord"), 1, 8));
            // At 0.199 this scenery layer draws just in front of the ninja at 0.2.
            background.DrawModule.Depth = 0.199f;

            background = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, room);
            background.AttachModule(new SceneryDraw(background, Globals.Content.Load<Texture2D>("Textures\\bkg_demonlord"), 0.5f));
            background.DrawModule.Depth = 1.0f;

            SceneItem ground = new SceneItem(Globals.Game, new Vector2(0, -32), 0.0f, room);
            ground.AttachModule(new DrawModule(ground, Globals.Content.Load<Texture2D>("Textures\\ground_demonlord")));
            ground.DrawModule.Depth = 0.3f;

            UpPlatformSpawner upSpawner = new UpPlatformSpawner(room);
            PlatformContainer container = new PlatformContainer();
            container.DistanceRange = DifficultySettings.PlatformRange[8, 1];
            container.Enemy = EnemyType.Demon;
            container.EnemyChance = DifficultySettings.EnemySpawnChance[8, 1];
            container.LastPlatform = null;
            container.MinDistance = DifficultySettings.MinPlatformDistance[8, 1];
            container.NextDistance = container.MinDistance;
            container.Platform = PlatformType.Rock;
            container.MinPosition = 16;
            container.PositionRange = 0;
            upSpawner.AddPlatform(container);
            room.AttachModule(upSpawner);

            room.AttachModule(new EndlessUpdate(room, upSpawner, null, Room.EndlessFive));

            // The body starts at Y 10000, far below the ground at -32 on this upward level.
            // DemonLordBodyUpdate receives (int)Globals.DifficultyLevel even in endless mode, and
            // the item is stored in Globals.DemonLord.
            SceneItem demonLord = new SceneItem(Globals.Game, new Vector2(275, 10000.0f), 0.0f, room);
            demonLord.AttachModule(new DemonLordBodyUpdate(demonLord, (int)Globals.DifficultyLevel));
            Globals.DemonLord = demonLord;
            demonLord.AttachModule(new DrawModule(demonLord, Globals.Content.Load<Texture2D>("Textures\\boss_demonlord_body")));
            demonLord.DrawModule.Depth = 0.5f;
            // Origin (41, 14) matches the one CreateEndingSix and CreateEndingSeven use for the
            // same body texture.
            demonLord.DrawModule.SpriteOrigin = new Vector2(41, 14);

            Globals.NumberOfShields = DifficultySettings.MaxShields[2];
            Globals.NumberOfDoubleJumps = DifficultySettings.MaxDoubleJumps[2];
            Globals.ShieldOn = false;

            Globals.Audio.PlayMusic("mus_level");

            return room;
        }

        /// <summary>
        /// Pirate room. Three spawners are attached to the room: cannons with parrots, TutLog
        /// containers that always spawn pirates, and a TutLog container that spawns one pirate
        /// parrot at distance 4000. Only the first spawner, with the bottle timer, goes to
        /// EndlessUpdate.
        /// </summary>
        public static SceneItem CreateEndless6()
        {
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);

            room.AttachModule(new EndlessFade(room, Globals.Content.Load<Texture2D>("Textures\\enemy_collision")));
            Globals.LevelDirection = LevelDirection.Up;
            Globals.LevelLength = float.MaxValue;

            room.AddChild(ObjectFactory.CreateNinja(room, Room.Leaderboard));

            // The pirate scenery starts at -700 and the ground at -182, higher than the -32 used
            // by the other rooms.
            SceneItem background = new SceneItem(Globals.Game, new Vector2(0, -700), 0.0f, room);
            background.AttachModule(new SceneryDraw(background, Globals.Content.Load<Texture2D>("Textures\\scenery_pirates"), 1));
            background.DrawModule.Depth = 0.99f;

            background = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, room);
            background.AttachModule(new SceneryDraw(background, Globals.Content.Load<Texture2D>("Textures\\bkg_pirates"), 0.5f));
            background.DrawModule.Depth = 1.0f;

            SceneItem ground = new SceneItem(Globals.Game, new Vector2(0, -182), 0.0f, room);
            ground.AttachModule(new DrawModule(ground, Globals.Content.Load<Texture2D>("Textures\\ground_pirates")));
            ground.DrawModule.Depth = 0.3f;

            Timer projectileTimer = new Timer(DifficultySettings.MinProjectileSpawn[6, 1]);
            ProjectileSpawnTimer projectileSpawn = new ProjectileSpawnTimer(room, projectileTimer, DifficultySettings.MinProjectileSpawn[6, 1], DifficultySettings.ProjectileSpawnRange[6, 1], ProjectileType.Bottle);
            projectileTimer.AttachTimerModule(projectileSpawn);
            room.AddTimer(projectileTimer);

            //Enemy spawn
            UpPlatformSpawner upSpawner = new UpPlatformSpawner(room);
            // The cannon container: row 6 distances, MinPosition 32 and PositionRange 336.
            PlatformContainer container = new PlatformContainer();
            container.DistanceRange = DifficultySettings.PlatformRange[6, 1];
            container.Enemy = EnemyType.Parrot;
            container.EnemyChance = DifficultySettings.EnemySpawnChance[6, 1];
            container.LastPlatform = null;
            container.MinDistance = DifficultySettings.MinPlatformDistance[6, 1];
            container.NextDistance = container.MinDistance + (float)Globals.Random.NextDouble() * container.DistanceRange;
            container.Platform = PlatformType.Cannon;
            container.MinPosition = 32f;
            container.PositionRange = 336f;
            upSpawner.AddPlatform(container);
            room.AttachModule(upSpawner);

            room.AttachModule(new EndlessUpdate(room, upSpawner, projectileTimer, Room.EndlessSix));

            // The locals are reused for the pirate spawner. The first spawner was already attached
            // and passed to EndlessUpdate, so reassigning the variables leaves it untouched.
            upSpawner = new UpPlatformSpawner(room);
            container = new PlatformContainer();
            container.DistanceRange = 50;
            container.Enemy = EnemyType.Pirate;
            // An EnemyChance of 1 pairs every TutLog from this container with a pirate.
            // MinDistance 0 with range 50 makes the first gap 0 to just under 50.
            container.EnemyChance = 1;
            container.LastPlatform = null;
            container.MinDistance = 0;
            container.NextDistance = container.MinDistance + (float)Globals.Random.NextDouble() * container.DistanceRange;
            container.Platform = PlatformType.TutLog;
            container.MinPosition = 0;
            container.PositionRange = 0;
            upSpawner.AddPlatform(container);
            room.AttachModule(upSpawner);

            // The third spawner carries the pirate parrot.
            upSpawner = new UpPlatformSpawner(room);
            container = new PlatformContainer();
            container.DistanceRange = 0;
            container.Enemy = EnemyType.PirateParrot;
            container.EnemyChance = 1;
            container.LastPlatform = null;
            container.MinDistance = 4000;
            // DistanceRange 0 makes NextDistance exactly 4000, because 4000 + NextDouble() * 0 =
            // 4000.
            container.NextDistance = container.MinDistance + (float)Globals.Random.NextDouble() * container.DistanceRange;
            container.Platform = PlatformType.TutLog;
            container.MinPosition = 0;
            container.PositionRange = 0;
            upSpawner.AddPlatform(container);
            room.AttachModule(upSpawner);

            Globals.NumberOfShields = DifficultySettings.MaxShields[2];
            Globals.NumberOfDoubleJumps = DifficultySettings.MaxDoubleJumps[2];
            Globals.ShieldOn = false;

            Globals.Audio.PlayMusic("mus_level");

            return room;
        }
        #endregion

        #region Tutorial Rooms

        /// <summary>
        /// First tutorial: the waterfall scene, LevelLength 1000, a ninja leading to the second
        /// tutorial's screen, random logs with EnemyChance 0, and no shields or double jumps.
        /// </summary>
        public static SceneItem CreateTut1()
        {
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);
            Globals.LevelDirection = LevelDirection.Up;
            Globals.LevelLength = 1000;

            room.AddChild(ObjectFactory.CreateNinja(room, Room.TutTwoScreen));

            SceneItem waterfall = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, room);
            waterfall.AttachModule(new WaterfallDraw(waterfall, Globals.Content.Load<Texture2D>("Textures\\scenery_waterfall"), 0.5f));
            waterfall.DrawModule.Depth = 0.99f;
            SceneItem background = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, room);
            background.AttachModule(new SceneryDraw(background, Globals.Content.Load<Texture2D>("Textures\\bkg_waterfall"), 0.5f));
            background.DrawModule.Depth = 1.0f;
            SceneItem ground = new SceneItem(Globals.Game, new Vector2(0, -32), 0.0f, room);
            ground.AttachModule(new DrawModule(ground, Globals.Content.Load<Texture2D>("Textures\\ground_waterfall")));
            ground.DrawModule.Depth = 0.3f;

            UpPlatformSpawner upSpawner = new UpPlatformSpawner(room);
            PlatformContainer container = new PlatformContainer();
            container.DistanceRange = 20;
            container.Enemy = EnemyType.TutSmog;
            // EnemyChance 0 is set, while Enemy is still filled in with TutSmog.
            container.EnemyChance = 0;
            container.LastPlatform = null;
            container.MinDistance = 100;
            container.NextDistance = container.MinDistance + (float)Globals.Random.NextDouble() * container.DistanceRange;
            container.Platform = PlatformType.Log;
            container.MinPosition = 64;
            container.PositionRange = 240;
            upSpawner.AddPlatform(container);
            room.AttachModule(upSpawner);

            Globals.NumberOfShields = 0;
            Globals.NumberOfDoubleJumps = 0;
            Globals.ShieldOn = false;
            Globals.Audio.PlayMusic("mus_level");

            return room;
        }

        /// <summary>
        /// Second tutorial, built from a fixed layout instead of a spawner. TutLogs alternate
        /// between X 95 and 250 from Y -150 up to -1350, with one TutSmog at -600. That smog has no
        /// movement module.
        /// </summary>
        public static SceneItem CreateTut2()
        {
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);
            Globals.LevelDirection = LevelDirection.Up;
            Globals.LevelLength = 1000;

            room.AddChild(ObjectFactory.CreateNinja(room, Room.TutThreeScreen));

            SceneItem waterfall = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, room);
            waterfall.AttachModule(new WaterfallDraw(waterfall, Globals.Content.Load<Texture2D>("Textures\\scenery_waterfall"), 0.5f));
            waterfall.DrawModule.Depth = 0.99f;
            SceneItem background = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, room);
            background.AttachModule(new SceneryDraw(background, Globals.Content.Load<Texture2D>("Textures\\bkg_waterfall"), 0.5f));
            background.DrawModule.Depth = 1.0f;
            SceneItem ground = new SceneItem(Globals.Game, new Vector2(0, -32), 0.0f, room);
            ground.AttachModule(new DrawModule(ground, Globals.Content.Load<Texture2D>("Textures\\ground_waterfall")));
            ground.DrawModule.Depth = 0.3f;

            // Each position is absolute within the room; moving one log changes the jumps the
            // player must make.
            room.AddChild(CreatePlatform(new Vector2(250, -150), PlatformType.TutLog));
            room.AddChild(CreatePlatform(new Vector2(95, -300), PlatformType.TutLog));
            room.AddChild(CreatePlatform(new Vector2(250, -450), PlatformType.TutLog));
            room.AddChild(CreateEnemy(new Vector2(125, -600), EnemyType.TutSmog));
            room.AddChild(CreatePlatform(new Vector2(175, -790), PlatformType.TutLog));
            room.AddChild(CreatePlatform(new Vector2(95, -935), PlatformType.TutLog));
            room.AddChild(CreatePlatform(new Vector2(250, -1050), PlatformType.TutLog));
            room.AddChild(CreatePlatform(new Vector2(95, -1200), PlatformType.TutLog));
            room.AddChild(CreatePlatform(new Vector2(250, -1350), PlatformType.TutLog));

            Globals.NumberOfShields = 0;
            Globals.NumberOfDoubleJumps = 0;
            Globals.ShieldOn = false;
            Globals.Audio.PlayMusic("mus_level");

            return room;
        }

        /// <summary>
        /// Third tutorial: random logs plus a fireball timer. The first shot comes after 0.75
        /// seconds, then ProjectileSpawnTimer continues with 0.75 and 1.0.
        /// </summary>
        public static SceneItem CreateTut3()
        {
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);
            Globals.LevelDirection = LevelDirection.Up;
            Globals.LevelLength = 1000;

            room.AddChild(ObjectFactory.CreateNinja(room, Room.TutFourScreen));

            SceneItem waterfall = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, room);
            waterfall.AttachModule(new WaterfallDraw(waterfall, Globals.Content.Load<Texture2D>("Textures\\scenery_waterfall"), 0.5f));
            waterfall.DrawModule.Depth = 0.99f;
            SceneItem background = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, room);
            background.AttachModule(new SceneryDraw(background, Globals.Content.Load<Texture2D>("Textures\\bkg_waterfall"), 0.5f));
            background.DrawModule.Depth = 1.0f;
            SceneItem ground = new SceneItem(Globals.Game, new Vector2(0, -32), 0.0f, room);
            ground.AttachModule(new DrawModule(ground, Globals.Content.Load<Texture2D>("Textures\\ground_waterfall")));
            ground.DrawModule.Depth = 0.3f;

            Timer timer = new Timer(0.75f);
            ProjectileSpawnTimer projectileSpawn = new ProjectileSpawnTimer(room, timer, 0.75f, 1.0f, ProjectileType.FireBall);
            timer.AttachTimerModule(projectileSpawn);
            room.AddTimer(timer);

            UpPlatformSpawner upSpawner = new UpPlatformSpawner(room);
            PlatformContainer container = new PlatformContainer();
            container.DistanceRange = 20;
            container.Enemy = EnemyType.TutSmog;
            container.EnemyChance = 0;
            container.LastPlatform = null;
            container.MinDistance = 100;
            container.NextDistance = container.MinDistance + (float)Globals.Random.NextDouble() * container.DistanceRange;
            container.Platform = PlatformType.Log;
            container.MinPosition = 64;
            container.PositionRange = 240;
            upSpawner.AddPlatform(container);
            room.AttachModule(upSpawner);

            Globals.NumberOfShields = 0;
            Globals.NumberOfDoubleJumps = 0;
            Globals.ShieldOn = false;
            Globals.Audio.PlayMusic("mus_level");

            return room;
        }

        /// <summary>
        /// Fourth tutorial: a shorter climb of 800 with one TutLog at (184, -350) and 4 double
        /// jumps. It does not call PlayMusic, so whatever music is playing continues.
        /// </summary>
        public static SceneItem CreateTut4()
        {
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);
            Globals.LevelDirection = LevelDirection.Up;
            Globals.LevelLength = 800;

            room.AddChild(ObjectFactory.CreateNinja(room, Room.TutFiveScreen));

            SceneItem waterfall = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, room);
            waterfall.AttachModule(new WaterfallDraw(waterfall, Globals.Content.Load<Texture2D>("Textures\\scenery_waterfall"), 0.5f));
            waterfall.DrawModule.Depth = 0.99f;
            SceneItem background = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, room);
            background.AttachModule(new SceneryDraw(background, Globals.Content.Load<Texture2D>("Textures\\bkg_waterfall"), 0.5f));
            background.DrawModule.Depth = 1.0f;
            SceneItem ground = new SceneItem(Globals.Game, new Vector2(0, -32), 0.0f, room);
            ground.AttachModule(new DrawModule(ground, Globals.Content.Load<Texture2D>("Textures\\ground_waterfall")));
            ground.DrawModule.Depth = 0.3f;

            room.AddChild(CreatePlatform(new Vector2(184, -350), PlatformType.TutLog));

            Globals.NumberOfShields = 0;
            Globals.NumberOfDoubleJumps = 4;
            Globals.ShieldOn = false;

            return room;
        }

        /// <summary>
        /// Fifth tutorial: random logs, 2 shields, TutorialUpdate on the room and a ninja leading
        /// back to the main menu. Like the fourth, it does not call PlayMusic.
        /// </summary>
        public static SceneItem CreateTut5()
        {
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);

            Globals.LevelDirection = LevelDirection.Up;
            Globals.LevelLength = 800;

            room.AddChild(ObjectFactory.CreateNinja(room, Room.MainMenu));

            SceneItem waterfall = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, room);
            waterfall.AttachModule(new WaterfallDraw(waterfall, Globals.Content.Load<Texture2D>("Textures\\scenery_waterfall"), 0.5f));
            waterfall.DrawModule.Depth = 0.99f;

            SceneItem background = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, room);
            background.AttachModule(new SceneryDraw(background, Globals.Content.Load<Texture2D>("Textures\\bkg_waterfall"), 0.5f));
            background.DrawModule.Depth = 1.0f;
            SceneItem ground = new SceneItem(Globals.Game, new Vector2(0, -32), 0.0f, room);
            ground.AttachModule(new DrawModule(ground, Globals.Content.Load<Texture2D>("Textures\\ground_waterfall")));
            ground.DrawModule.Depth = 0.3f;

            UpPlatformSpawner upSpawner = new UpPlatformSpawner(room);
            PlatformContainer container = new PlatformContainer();
            container.DistanceRange = 20;
            container.Enemy = EnemyType.TutSmog;
            container.EnemyChance = 0;
            container.LastPlatform = null;
            container.MinDistance = 100;
            container.NextDistance = container.MinDistance + (float)Globals.Random.NextDouble() * container.DistanceRange;
            container.Platform = PlatformType.Log;
            container.MinPosition = 64;
            container.PositionRange = 240;
            upSpawner.AddPlatform(container);
            room.AttachModule(upSpawner);

            room.AttachModule(new TutorialUpdate(room));

            Globals.NumberOfShields = 2;
            Globals.NumberOfDoubleJumps = 0;
            Globals.ShieldOn = false;

            return room;
        }
        #endregion

        #region Arcade Rooms
        /// <summary>
        /// Arcade waterfall level with LevelLength 7500. Every DifficultySettings lookup uses
        /// (int)Globals.DifficultyLevel as the column or index, so the difficulty must be set
        /// before this runs.
        /// </summary>
        public static SceneItem CreateArcade1()
        {
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);

            Globals.LevelDirection = LevelDirection.Up;
            Globals.LevelLength = 7500;

            // Completing the level leads to the second arcade level's select screen.
            room.AddChild(ObjectFactory.CreateNinja(room, Room.ArcadeTwoScreen));

            SceneItem waterfall = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, room);
            waterfall.AttachModule(new WaterfallDraw(waterfall, Globals.Content.Load<Texture2D>("Textures\\scenery_waterfall"), 0.5f));
            waterfall.DrawModule.Depth = 0.99f;
            SceneItem background = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, room);
            background.AttachModule(new SceneryDraw(background, Globals.Content.Load<Texture2D>("Textures\\bkg_waterfall"), 0.5f));
            background.DrawModule.Depth = 1.0f;
            SceneItem ground = new SceneItem(Globals.Game, new Vector2(0, -32), 0.0f, room);
            ground.AttachModule(new DrawModule(ground, Globals.Content.Load<Texture2D>("Textures\\ground_waterfall")));
            ground.DrawModule.Depth = 0.3f;

            UpPlatformSpawner upSpawner = new UpPlatformSpawner(room);
            PlatformContainer container = new PlatformContainer();
            container.DistanceRange = DifficultySettings.PlatformRange[0, (int)Globals.DifficultyLevel];
            container.Enemy = EnemyType.Bat;
            container.EnemyChance = DifficultySettings.EnemySpawnChance[0, (int)Globals.DifficultyLevel];
            container.LastPlatform = null;
            container.MinDistance = DifficultySettings.MinPlatformDistance[0, (int)Globals.DifficultyLevel];
            // As in the endless rooms, but the gap bounds now depend on the chosen difficulty.
            container.NextDistance = container.MinDistance + (float)Globals.Random.NextDouble() * container.DistanceRange;
            container.Platform = PlatformType.Log;
            container.MinPosition = 64;
            container.PositionRange = 240;
            upSpawner.AddPlatform(container);
            room.AttachModule(upSpawner);

            // Shields and double jumps come from the difficulty's entry, not the fixed entry 2
            // used by endless rooms.
            Globals.NumberOfShields = DifficultySettings.MaxShields[(int)Globals.DifficultyLevel];
            Globals.NumberOfDoubleJumps = DifficultySettings.MaxDoubleJumps[(int)Globals.DifficultyLevel];
            Globals.ShieldOn = false;
            Globals.Audio.PlayMusic("mus_level");

            return room;
        }

        /// <summary>
        /// Arcade forest level, using the tree and wasp setup of CreateEndless2 with
        /// difficulty-based values.
        /// </summary>
        public static SceneItem CreateArcade2()
        {
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);

            Globals.LevelDirection = LevelDirection.Up;
            Globals.LevelLength = 7500;

            room.AddChild(ObjectFactory.CreateNinja(room, Room.ArcadeThreeScreen));

            SceneItem background = new SceneItem(Globals.Game, new Vector2(184, 0), 0.0f, room);
            background.AttachModule(new SceneryDraw(background, Globals.Content.Load<Texture2D>("Textures\\scenery_tree"), 1, 8));
            background.DrawModule.Depth = 0.99f;

            background = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, room);
            background.AttachModule(new SceneryDraw(background, Globals.Content.Load<Texture2D>("Textures\\bkg_clouds"), 0.5f));
            background.DrawModule.Depth = 1.0f;

            SceneItem ground = new SceneItem(Globals.Game, new Vector2(0, -32), 0.0f, room);
            ground.AttachModule(new DrawModule(ground, Globals.Content.Load<Texture2D>("Textures\\ground_forest")));
            ground.DrawModule.Depth = 0.3f;

            UpPlatformSpawner upSpawner = new UpPlatformSpawner(room);
            PlatformContainer container = new PlatformContainer();
            container.DistanceRange = DifficultySettings.PlatformRange[1, (int)Globals.DifficultyLevel];
            container.Enemy = EnemyType.Wasp;
            container.EnemyChance = DifficultySettings.EnemySpawnChance[1, (int)Globals.DifficultyLevel];
            container.LastPlatform = null;
            container.MinDistance = DifficultySettings.MinPlatformDistance[1, (int)Globals.DifficultyLevel];
            container.NextDistance = container.MinDistance + (float)Globals.Random.NextDouble() * container.DistanceRange;
            container.Platform = PlatformType.Tree;
            container.MinPosition = 64;
            container.PositionRange = 240;
            upSpawner.AddPlatform(container);
            room.AttachModule(upSpawner);

            Globals.NumberOfShields = DifficultySettings.MaxShields[(int)Globals.DifficultyLevel];
            Globals.NumberOfDoubleJumps = DifficultySettings.MaxDoubleJumps[(int)Globals.DifficultyLevel];
            Globals.ShieldOn = false;

            Globals.Audio.PlayMusic("mus_level");

            return room;
        }

        /// <summary>
        /// Arcade miniboss level: the forest scenery with a miniboss ground texture, an EndlessFade
        /// and an unbounded LevelLength. The bat miniboss is added as a child.
        /// </summary>
        public static SceneItem CreateArcade3()
        {
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);

            room.AttachModule(new EndlessFade(room, Globals.Content.Load<Texture2D>("Textures\\enemy_collision")));
            Globals.LevelDirection = LevelDirection.Up;
            Globals.LevelLength = float.MaxValue;

            // Guide.IsTrialMode comes from XNA GamerServices. In trial mode the ninja leads to the
            // purchase screen instead of the fourth level's screen.
            if (!Guide.IsTrialMode)
            {
                room.AddChild(ObjectFactory.CreateNinja(room, Room.ArcadeFourScreen));
            }
            else
            {
                room.AddChild(ObjectFactory.CreateNinja(room, Room.PurchaseScreen));
            }

            SceneItem background = new SceneItem(Globals.Game, new Vector2(184, 0), 0.0f, room);
            background.AttachModule(new SceneryDraw(background, Globals.Content.Load<Texture2D>("Textures\\scenery_tree"), 1, 8));
            background.DrawModule.Depth = 0.99f;

            background = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, room);
            background.AttachModule(new SceneryDraw(background, Globals.Content.Load<Texture2D>("Textures\\bkg_clouds"), 0.5f));
            background.DrawModule.Depth = 1.0f;

            SceneItem ground = new SceneItem(Globals.Game, new Vector2(0, -32), 0.0f, room);
            ground.AttachModule(new DrawModule(ground, Globals.Content.Load<Texture2D>("Textures\\ground_miniboss")));
            ground.DrawModule.Depth = 0.3f;

            UpPlatformSpawner upSpawner = new UpPlatformSpawner(room);
            PlatformContainer container = new PlatformContainer();
            container.DistanceRange = DifficultySettings.PlatformRange[1, (int)Globals.DifficultyLevel];
            container.Enemy = EnemyType.Wasp;
            container.EnemyChance = DifficultySettings.EnemySpawnChance[1, (int)Globals.DifficultyLevel];
            container.LastPlatform = null;
            container.MinDistance = DifficultySettings.MinPlatformDistance[1, (int)Globals.DifficultyLevel];
            container.NextDistance = container.MinDistance + (float)Globals.Random.NextDouble() * container.DistanceRange;
            container.Platform = PlatformType.Tree;
            container.MinPosition = 64;
            container.PositionRange = 240;
            upSpawner.AddPlatform(container);
            room.AttachModule(upSpawner);

            //Boss:
            SceneItem boss = new SceneItem(Globals.Game, Vector2.Zero);
            // The miniboss gets one less than the difficulty's BossHealth. It is built without a
            // parent argument, so it joins the room through AddChild.
            boss.AttachModule(new MiniBossUpdate(boss, 200, DifficultySettings.BossHealth[(int)Globals.DifficultyLevel] - 1));
            boss.AttachModule(new BossDraw(boss, Globals.Content.Load<Texture2D>("Textures\\miniboss_bat_body")));
            boss.DrawModule.Depth = 0.5f;
            boss.AttachModule(new BoundingBoxPhysics(boss, Globals.Content.Load<Texture2D>("Textures\\boss_collision"), false));
            // "miniboss" is the same tag the endless pirate parrot carries.
            boss.Tag = new string("miniboss".ToCharArray());
            room.AddChild(boss);

            Globals.NumberOfShields = 0;
            // No shields, and half the difficulty's double jumps by integer division; for example,
            // 5 gives 2.
            Globals.NumberOfDoubleJumps = DifficultySettings.MaxDoubleJumps[(int)Globals.DifficultyLevel] / 2;
            Globals.ShieldOn = false;

            Globals.Audio.PlayMusic("mus_level");

            return room;
        }

        /// <summary>
        /// Arcade castle level: archers, bats and fireballs using row 3 at the chosen difficulty,
        /// with LevelLength 7500.
        /// </summary>
        public static SceneItem CreateArcade4()
        {
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);

            Globals.LevelDirection = LevelDirection.Up;
            Globals.LevelLength = 7500;

            room.AddChild(ObjectFactory.CreateNinja(room, Room.ArcadeFiveScreen));

            Timer projectileTimer = new Timer(DifficultySettings.MinProjectileSpawn[3, (int)Globals.DifficultyLevel]);
            ProjectileSpawnTimer projectileSpawn = new ProjectileSpawnTimer(room, projectileTimer, DifficultySettings.MinProjectileSpawn[3, (int)Globals.DifficultyLevel], DifficultySettings.ProjectileSpawnRange[3, (int)Globals.DifficultyLevel], ProjectileType.FireBall);
            projectileTimer.AttachTimerModule(projectileSpawn);
            room.AddTimer(projectileTimer);

            SceneItem background = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, room);
            background.AttachModule(new SceneryDraw(background, Globals.Content.Load<Texture2D>("Textures\\scenery_castle"), 1));
            background.DrawModule.Depth = 0.99f;

            background = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, room);
            background.AttachModule(new SceneryDraw(background, Globals.Content.Load<Texture2D>("Textures\\bkg_clouds"), 0.5f));
            background.DrawModule.Depth = 1.0f;

            SceneItem ground = new SceneItem(Globals.Game, new Vector2(0, -32), 0.0f, room);
            ground.AttachModule(new DrawModule(ground, Globals.Content.Load<Texture2D>("Textures\\ground_castle")));
            ground.DrawModule.Depth = 0.3f;

            UpPlatformSpawner upSpawner = new UpPlatformSpawner(room);
            PlatformContainer container = new PlatformContainer();
            container.DistanceRange = DifficultySettings.PlatformRange[3, (int)Globals.DifficultyLevel];
            container.Enemy = EnemyType.Bat;
            container.EnemyChance = DifficultySettings.EnemySpawnChance[3, (int)Globals.DifficultyLevel];
            container.LastPlatform = null;
            container.MinDistance = DifficultySettings.MinPlatformDistance[3, (int)Globals.DifficultyLevel];
            container.NextDistance = container.MinDistance;
            container.Platform = PlatformType.Archer;
            container.MinPosition = 16;
            container.PositionRange = 0;
            upSpawner.AddPlatform(container);
            room.AttachModule(upSpawner);

            Globals.NumberOfShields = DifficultySettings.MaxShields[(int)Globals.DifficultyLevel];
            Globals.NumberOfDoubleJumps = DifficultySettings.MaxDoubleJumps[(int)Globals.DifficultyLevel];
            Globals.ShieldOn = false;

            Globals.Audio.PlayMusic("mus_level");

            return room;
        }

        /// <summary>
        /// Arcade sky level: clouds, smog and lightning using row 4 at the chosen difficulty.
        /// </summary>
        public static SceneItem CreateArcade5()
        {
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);

            Globals.LevelDirection = LevelDirection.Up;
            Globals.LevelLength = 7500;

            room.AddChild(ObjectFactory.CreateNinja(room, Room.ArcadeSixScreen));

            Timer projectileTimer = new Timer(DifficultySettings.MinProjectileSpawn[4, (int)Globals.DifficultyLevel]);
            ProjectileSpawnTimer projectileSpawn = new ProjectileSpawnTimer(room, projectileTimer, DifficultySettings.MinProjectileSpawn[4, (int)Globals.DifficultyLevel], DifficultySettings.ProjectileSpawnRange[4, (int)Globals.DifficultyLevel], ProjectileType.Lightning);
            projectileTimer.AttachTimerModule(projectileSpawn);
            room.AddTimer(projectileTimer);

            SceneItem background = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, room);
            background.AttachModule(new SpaceDraw(background, Globals.Content.Load<Texture2D>("Textures\\bkg_sky")));
            background.DrawModule.Depth = 1.0f;

            SceneItem ground = new SceneItem(Globals.Game, new Vector2(0, -32), 0.0f, room);
            ground.AttachModule(new DrawModule(ground, Globals.Content.Load<Texture2D>("Textures\\ground_sky")));
            ground.DrawModule.Depth = 0.3f;

            UpPlatformSpawner upSpawner = new UpPlatformSpawner(room);
            PlatformContainer container = new PlatformContainer();
            container.DistanceRange = DifficultySettings.PlatformRange[4, (int)Globals.DifficultyLevel];
            container.Enemy = EnemyType.Smog;
            container.EnemyChance = DifficultySettings.EnemySpawnChance[4, (int)Globals.DifficultyLevel];
            container.LastPlatform = null;
            container.MinDistance = DifficultySettings.MinPlatformDistance[4, (int)Globals.DifficultyLevel];
            container.NextDistance = container.MinDistance;
            container.Platform = PlatformType.Cloud;
            container.MinPosition = 16;
            container.PositionRange = 0;
            upSpawner.AddPlatform(container);
            room.AttachModule(upSpawner);

            Globals.NumberOfShields = DifficultySettings.MaxShields[(int)Globals.DifficultyLevel];
            Globals.NumberOfDoubleJumps = DifficultySettings.MaxDoubleJumps[(int)Globals.DifficultyLevel];
            Globals.ShieldOn = false;
            Globals.Audio.PlayMusic("mus_level");

            return room;
        }

        /// <summary>
        /// First boss fight. It is a Still level of length 720 with the boss head, a boss platform
        /// spawner and "mus_boss". Finishing it leads to Room.EndingZero.
        /// </summary>
        public static SceneItem CreateArcade6()
        {
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);

            Globals.LevelDirection = LevelDirection.Still;
            Globals.LevelLength = 720;

            room.AddChild(ObjectFactory.CreateNinja(room, Room.EndingZero));

            // The background is placed high at Y -784 and added with AddChild, not through the
            // parent constructor argument.
            SceneItem background = new SceneItem(Globals.Game, new Vector2(0, -784), 0.0f);
            background.AttachModule(new DrawModule(background, Globals.Content.Load<Texture2D>("Textures\\bkg_atmosphere")));
            background.DrawModule.Depth = 1f;
            room.AddChild(background);

            SceneItem boss = new SceneItem(Globals.Game, Vector2.Zero);
            // BossUpdate receives 200, the row-5 minimum spawn time and the full BossHealth for
            // the difficulty.
            boss.AttachModule(new BossUpdate(boss, 200, DifficultySettings.MinProjectileSpawn[5, (int)Globals.DifficultyLevel], DifficultySettings.BossHealth[(int)Globals.DifficultyLevel]));
            boss.AttachModule(new BossDraw(boss, Globals.Content.Load<Texture2D>("Textures\\boss_head")));
            boss.DrawModule.Depth = 0.5f;
            boss.AttachModule(new BoundingBoxPhysics(boss, Globals.Content.Load<Texture2D>("Textures\\boss_collision"), false));
            // Tagged "boss", unlike the minibosses.
            boss.Tag = new string("boss".ToCharArray());
            room.AddChild(boss);

            // The platform spawner is attached to the room but constructed with SceneItem.Root,
            // using row 5 distances.
            room.AttachModule(new BossPlatformSpawner(SceneItem.Root, DifficultySettings.MinPlatformDistance[5, (int)Globals.DifficultyLevel], DifficultySettings.PlatformRange[5, (int)Globals.DifficultyLevel]));

            Globals.NumberOfShields = 0;
            Globals.NumberOfDoubleJumps = 0;
            Globals.ShieldOn = false;
            Globals.Audio.PlayMusic("mus_boss");

            return room;
        }

        /// <summary>
        /// Two-headed demon fight on a lava field. Two LavaSpawnTimers, one per rock row, and six
        /// starting lava rocks are created, then a shared health bar and two heads whose update
        /// modules know each other. It is a Still level of length 720.
        /// </summary>
        public static SceneItem CreateArcade7()
        {
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);

            Globals.LevelDirection = LevelDirection.Still;
            Globals.LevelLength = 720;

            room.AddChild(ObjectFactory.CreateNinja(room, Room.ArcadeEightScreen));

            SceneItem background = new SceneItem(Globals.Game, new Vector2(0, 0), 0.0f, room);
            background.AttachModule(new HellSceneryDraw(background, Globals.Content.Load<Texture2D>("Textures\\scenery_demonlord"), 1, 8));
            background.DrawModule.Depth = 0.199f;

            background = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, room);
            background.AttachModule(new SceneryDraw(background, Globals.Content.Load<Texture2D>("Textures\\bkg_demonlord"), 0.5f, 1));
            background.DrawModule.Depth = 1.0f;

            SceneItem ground = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, room);
            // LavaDraw is given the lava strip offset (0, 484), 50 and true, at depth 0.7.
            ground.AttachModule(new LavaDraw(ground, Globals.Content.Load<Texture2D>("Textures\\ground_demonlord_lava"), new Vector2(0, 484), 50, true));
            ground.DrawModule.Depth = 0.7f;

            // The rows' timers first fire after 0.1 and 0.3 seconds. Each LavaSpawnTimer is given
            // its row's Y, -232 or -164, which must match the Y values CreatePlatform uses to pick
            // the rock speed.
            Timer timer = new Timer(0.1f);
            Timer timer2 = new Timer(0.3f);
            timer.AttachTimerModule(new LavaSpawnTimer(room, timer, DifficultySettings.MinPlatformDistance[7, (int)Globals.DifficultyLevel], DifficultySettings.PlatformRange[7, (int)Globals.DifficultyLevel], -232));
            timer2.AttachTimerModule(new LavaSpawnTimer(room, timer2, DifficultySettings.MinPlatformDistance[7, (int)Globals.DifficultyLevel], DifficultySettings.PlatformRange[7, (int)Globals.DifficultyLevel], -164));
            
            for (int j = 0; j < 3; j++)
            {
                // Random.Next(25, 75) returns 25 to 74, so column j spans X j*100+25 to j*100+74.
                // For example, j = 2 with an offset of 40 gives 240. Both rows in a column share
                // the offset, so their rocks start stacked.
                int offset = Globals.Random.Next(25, 75);
                room.AddChild(CreatePlatform(new Vector2(j * 100 + offset, -232), PlatformType.RockLava));
                room.AddChild(CreatePlatform(new Vector2(j * 100 + offset, -164), PlatformType.RockLava));
            }

            // The timers are registered after the starting rocks are added; their modules were
            // attached earlier.
            room.AddTimer(timer);
            room.AddTimer(timer2);

            bool attackPattern;
            // A coin flip: GetOneOrNegativeOne returns 1 half the time. The two heads then get
            // opposite values of attackPattern.
            if (GetOneOrNegativeOne() == 1)
            {
                attackPattern = true;
            }
            else
            {
                attackPattern = false;
            }

            // Health is 2 * (difficulty + 1); for example, difficulty 0 gives 2 and difficulty 2
            // gives 6. The bar goes under SceneItem.UiRoot, and its HealthDraw is passed to both
            // heads.
            SceneItem healthBar = CreateBossHealthBar(2 * ((int)Globals.DifficultyLevel + 1));
            SceneItem.UiRoot.AddChild(healthBar);

            // Each neck is a separate item drawn at 0.51, just behind the heads at 0.5. Its
            // DemonlordNeckDraw is handed to its head's update module.
            SceneItem neck1 = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, room);
            neck1.AttachModule(new DemonlordNeckDraw(neck1, Globals.Content.Load<Texture2D>("Textures\\boss_demonlord_neck"), 0.51f));
            (neck1.DrawModule as DemonlordNeckDraw).neckOffset = new Vector2(0 - 25, 0 - 150);    //On left.
            (neck1.DrawModule as DemonlordNeckDraw).neckPosition = new Vector2(410, 240);
            room.AddChild(neck1);

            SceneItem head1 = new SceneItem(Globals.Game, new Vector2(250, -660), 0.0f, room);
            head1.AttachModule(new DemonBossDraw(head1, Globals.Content.Load<Texture2D>("Textures\\boss_demonlord_head")));
            // Besides the start position (250, -660), the head receives 6, true, 5f, 2f, 100f, its
            // neck, the shared health bar, its attack pattern, and the difficulty's fireball count
            // and normal-state timer.
            DemonBossHeadUpdate headState1 = new DemonBossHeadUpdate(head1, new Vector2(250, -660), 6, true, 5f, 2f, 100f, neck1.DrawModule as DemonlordNeckDraw, healthBar.DrawModule as HealthDraw, attackPattern, DifficultySettings.DemonBossNumFireballs[(int)Globals.DifficultyLevel], DifficultySettings.NormalStateTimer[(int)Globals.DifficultyLevel]);
            head1.AttachModule(headState1);
            head1.DrawModule.Depth = 0.5f;
            head1.AttachModule(new BoundingBoxPhysics(head1, Globals.Content.Load<Texture2D>("Textures\\boss_collision_demon"), false));
            head1.Tag = new string("boss".ToCharArray());

            SceneItem neck2 = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, room);
            neck2.AttachModule(new DemonlordNeckDraw(neck2, Globals.Content.Load<Texture2D>("Textures\\boss_demonlord_neck"), 0.51f));
            (neck2.DrawModule as DemonlordNeckDraw).neckOffset = new Vector2(0 + 25, 0 - 150);    //On right
            (neck2.DrawModule as DemonlordNeckDraw).neckPosition = new Vector2(-10, 220);
            // The right neck is flipped vertically, mirroring the left one.
            neck2.DrawModule.Mirroring = SpriteEffects.FlipVertically;
            room.AddChild(neck2);

            SceneItem head2 = new SceneItem(Globals.Game, new Vector2(100, -610), 0.0f, room);
            head2.AttachModule(new DemonBossDraw(head2, Globals.Content.Load<Texture2D>("Textures\\boss_demonlord_head")));
            DemonBossHeadUpdate headState2 = new DemonBossHeadUpdate(head2, new Vector2(100, -610), 6, true, 5f, 2f, 100f, neck2.DrawModule as DemonlordNeckDraw, healthBar.DrawModule as HealthDraw, !attackPattern, DifficultySettings.DemonBossNumFireballs[(int)Globals.DifficultyLevel], DifficultySettings.NormalStateTimer[(int)Globals.DifficultyLevel]);
            head2.AttachModule(headState2);
            head2.DrawModule.Depth = 0.5f;
            head2.AttachModule(new BoundingBoxPhysics(head2, Globals.Content.Load<Texture2D>("Textures\\boss_collision_demon"), false));
            head2.Tag = new string("boss".ToCharArray());
            // Both heads receive the same list, so each can see the other. Both heads are added
            // before either SetDemonHeads call.
            List<DemonBossHeadUpdate> heads = new List<DemonBossHeadUpdate>();
            heads.Add(headState1);
            heads.Add(headState2);
            headState1.SetDemonHeads(heads);
            headState2.SetDemonHeads(heads);

            Globals.NumberOfShields = 0;
            Globals.NumberOfDoubleJumps = 0;
            Globals.ShieldOn = false;
            Globals.Audio.PlayMusic("mus_boss");

            return room;
        }
        
        /// <summary>
        /// Arcade demon-lord climb: row 8 rocks and demons at the chosen difficulty, plus the demon
        /// lord body at Y 10000 as in CreateEndless5.
        /// </summary>
        public static SceneItem CreateArcade8()
        {
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);

            Globals.LevelDirection = LevelDirection.Up;
            Globals.LevelLength = 7500;

            room.AddChild(ObjectFactory.CreateNinja(room, Room.ArcadeNineScreen));

            SceneItem background = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, room);
            background.AttachModule(new HellSceneryDraw(background, Globals.Content.Load<Texture2D>("Textures\\scenery_demonlord"), 1, 8));
            background.DrawModule.Depth = 0.199f;

            background = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, room);
            background.AttachModule(new SceneryDraw(background, Globals.Content.Load<Texture2D>("Textures\\bkg_demonlord"), 0.5f));
            background.DrawModule.Depth = 1.0f;

            SceneItem ground = new SceneItem(Globals.Game, new Vector2(0, -32), 0.0f, room);
            ground.AttachModule(new DrawModule(ground, Globals.Content.Load<Texture2D>("Textures\\ground_demonlord")));
            ground.DrawModule.Depth = 0.3f;

            UpPlatformSpawner upSpawner = new UpPlatformSpawner(room);
            PlatformContainer container = new PlatformContainer();
            container.DistanceRange = DifficultySettings.PlatformRange[8, (int)Globals.DifficultyLevel];
            container.Enemy = EnemyType.Demon;
            container.EnemyChance = DifficultySettings.EnemySpawnChance[8, (int)Globals.DifficultyLevel];
            container.LastPlatform = null;
            container.MinDistance = DifficultySettings.MinPlatformDistance[8, (int)Globals.DifficultyLevel];
            container.NextDistance = container.MinDistance;
            container.Platform = PlatformType.Rock;
            container.MinPosition = 16;
            container.PositionRange = 0;
            upSpawner.AddPlatform(container);
            room.AttachModule(upSpawner);

            // This level sets the counts before building the demon lord, while CreateEndless5 does
            // it after; the order does not matter since neither reads the other.
            Globals.NumberOfShields = DifficultySettings.MaxShields[(int)Globals.DifficultyLevel];
            Globals.NumberOfDoubleJumps = DifficultySettings.MaxDoubleJumps[(int)Globals.DifficultyLevel];
            Globals.ShieldOn = false;

            SceneItem demonLord = new SceneItem(Globals.Game, new Vector2(275, 10000.0f), 0.0f, room);
            demonLord.AttachModule(new DemonLordBodyUpdate(demonLord, (int)Globals.DifficultyLevel));
            Globals.DemonLord = demonLord;
            demonLord.AttachModule(new DrawModule(demonLord, Globals.Content.Load<Texture2D>("Textures\\boss_demonlord_body")));
            demonLord.DrawModule.Depth = 0.5f;
            demonLord.DrawModule.SpriteOrigin = new Vector2(41, 14);
            Globals.Audio.PlayMusic("mus_level");

            return room;
        }

        /// <summary>
        /// Final fight: front and back ground layers, scenery, lightning, lava projectiles, two
        /// rock spawners, three heads sharing one health bar, and six starting float-up rocks. It
        /// is a Still level of length 720 leading to Room.EndingFive.
        /// </summary>
        public static SceneItem CreateArcade9()
        {
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);

            Globals.LevelDirection = LevelDirection.Still;
            Globals.LevelLength = 720;

            room.AddChild(ObjectFactory.CreateNinja(room, Room.EndingFive));

            SceneItem ground1 = new SceneItem(Globals.Game, new Vector2(0, -314), 0.0f, room);
            ground1.AttachModule(new DrawModule(ground1, Globals.Content.Load<Texture2D>("Textures\\ground_final_fight_front")));
            // The front ground at 0.1999 draws just in front of the ninja at 0.2; the back ground
            // at 0.7 draws behind the platforms.
            ground1.DrawModule.Depth = 0.1999f;
            SceneItem ground = new SceneItem(Globals.Game, new Vector2(0, -314), 0.0f, room);
            ground.AttachModule(new DrawModule(ground, Globals.Content.Load<Texture2D>("Textures\\ground_final_fight_back")));
            ground.DrawModule.Depth = 0.7f;

            SceneItem background = new SceneItem(Globals.Game, new Vector2(0, 0), 0.0f, room);
            background.AttachModule(new SceneryDraw(background, Globals.Content.Load<Texture2D>("Textures\\bkg_final_fight"), 0.5f, 1));
            background.DrawModule.Depth = 1.0f;

            SceneItem clouds = new SceneItem(Globals.Game, new Vector2(0, 0), 0.0f, room);
            // LavaDraw is reused with false for scrolling clouds at depth 0.9.
            clouds.AttachModule(new LavaDraw(clouds, Globals.Content.Load<Texture2D>("Textures\\scenery_final_fight_clouds"), new Vector2(0, 0), 20, false));
            clouds.DrawModule.Depth = 0.9f;

            SceneItem mountains = new SceneItem(Globals.Game, new Vector2(0, -385), 0.0f, room);
            mountains.AttachModule(new AnimatedDraw(mountains, Globals.Content.Load<Texture2D>("Textures\\scenery_final_fight_mountains"), 4, 4));
            mountains.DrawModule.Depth = 0.92f;

            SceneItem overlay = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, room);
            overlay.AttachModule(new OverlayDraw(overlay, Globals.Content.Load<Texture2D>("Textures\\overlay_final_fight")));
            // The overlay at 0.6999 sits just in front of the platforms at 0.6.
            overlay.DrawModule.Depth = 0.6999f;

            // The first lightning comes after 10 seconds; LightningSpawnTimer then receives 8 and
            // 3.
            Timer lightningTimer = new Timer(10);
            lightningTimer.AttachTimerModule(new LightningSpawnTimer(room, lightningTimer, 8, 3));
            room.AddTimer(lightningTimer);

            // The first lava throw comes after 1 second, then row 9 timings at the chosen
            // difficulty.
            Timer projectileTimer = new Timer(1);
            projectileTimer.AttachTimerModule(new ProjectileSpawnTimer(room, projectileTimer, DifficultySettings.MinProjectileSpawn[9, (int)Globals.DifficultyLevel], DifficultySettings.ProjectileSpawnRange[9, (int)Globals.DifficultyLevel], ProjectileType.Lava));
            room.AddTimer(projectileTimer);

            // The two rock timers start 0.1 and 1 second in. Their 32 and 216 match the X bases of
            // the starting rocks below, and 120 matches the range of randomValue.
            Timer rockTimer = new Timer(0.1f);
            rockTimer.AttachTimerModule(new RockSpawnTimer(room, rockTimer, 2f, 1.25f, 32, 120));
            room.AddTimer(rockTimer);

            Timer rockTimer2 = new Timer(1);
            rockTimer2.AttachTimerModule(new RockSpawnTimer(room, rockTimer2, 2f, 1.25f, 216, 120));
            room.AddTimer(rockTimer2);

            // Health is 3 * (difficulty + 1); for example, difficulty 1 gives 6.
            SceneItem healthBar = CreateBossHealthBar(3 * ((int)Globals.DifficultyLevel + 1));
            SceneItem.UiRoot.AddChild(healthBar);

            bool attackPattern;
            if (GetOneOrNegativeOne() == 1)
            {
                attackPattern = true;
            }
            else
            {
                attackPattern = false;
            }

            SceneItem neck1 = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, room);
            neck1.AttachModule(new DemonlordNeckDraw(neck1, Globals.Content.Load<Texture2D>("Textures\\boss_demonlord_neck"), 0.51f));
            (neck1.DrawModule as DemonlordNeckDraw).neckOffset = new Vector2(0 - 25, 0 - 150);    //On left.
            (neck1.DrawModule as DemonlordNeckDraw).neckPosition = new Vector2(184, 720);
            room.AddChild(neck1);

            // The head item starts at Y 0, while its update module is given (184, -236) as its
            // position argument. Arcade7 passes the same position to both.
            SceneItem head1 = new SceneItem(Globals.Game, new Vector2(184, 0), 0.0f, room);
            head1.AttachModule(new DemonBossDraw(head1, Globals.Content.Load<Texture2D>("Textures\\boss_demonlord_head")));
            DemonBossHeadUpdate2 headState1 = new DemonBossHeadUpdate2(head1, new Vector2(184, -236), 6, true, 5f, 2f, 100f, neck1.DrawModule as DemonlordNeckDraw, healthBar.DrawModule as HealthDraw, attackPattern, DifficultySettings.DemonBossNumFireballs[(int)Globals.DifficultyLevel], DifficultySettings.NormalStateTimer[(int)Globals.DifficultyLevel]);
            head1.AttachModule(headState1);
            head1.DrawModule.Depth = 0.5f;
            head1.AttachModule(new BoundingBoxPhysics(head1, Globals.Content.Load<Texture2D>("Textures\\boss_collision_demon"), false));
            head1.Tag = new string("boss".ToCharArray());

            SceneItem neck2 = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, room);
            neck2.AttachModule(new DemonlordNeckDraw(neck2, Globals.Content.Load<Texture2D>("Textures\\boss_demonlord_neck"), 0.51f));
            (neck2.DrawModule as DemonlordNeckDraw).neckOffset = new Vector2(0 - 25, 0 - 150);    //On left.
            (neck2.DrawModule as DemonlordNeckDraw).neckPosition = new Vector2(96, 720);
            room.AddChild(neck2);

            SceneItem head2 = new SceneItem(Globals.Game, new Vector2(0 + 96, 0), 0.0f, room);
            head2.AttachModule(new DemonBossDraw(head2, Globals.Content.Load<Texture2D>("Textures\\boss_demonlord_head")));
            // Heads 2 and 3 both get !attackPattern, so two of the three heads share a pattern.
            DemonBossHeadUpdate2 headState2 = new DemonBossHeadUpdate2(head2, new Vector2(96, -236), 6, true, 5f, 2f, 100f, neck2.DrawModule as DemonlordNeckDraw, healthBar.DrawModule as HealthDraw, !attackPattern, DifficultySettings.DemonBossNumFireballs[(int)Globals.DifficultyLevel], DifficultySettings.NormalStateTimer[(int)Globals.DifficultyLevel]);
            head2.AttachModule(headState2);
            head2.DrawModule.Depth = 0.5f;
            head2.AttachModule(new BoundingBoxPhysics(head2, Globals.Content.Load<Texture2D>("Textures\\boss_collision_demon"), false));
            head2.Tag = new string("boss".ToCharArray());

            SceneItem neck3 = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, room);
            neck3.AttachModule(new DemonlordNeckDraw(neck3, Globals.Content.Load<Texture2D>("Textures\\boss_demonlord_neck"), 0.51f));
            (neck3.DrawModule as DemonlordNeckDraw).neckOffset = new Vector2(0 - 25, 0 - 150);    //On left.
            (neck3.DrawModule as DemonlordNeckDraw).neckPosition = new Vector2(296, 720);
            room.AddChild(neck3);

            SceneItem head3 = new SceneItem(Globals.Game, new Vector2(296, 0), 0.0f, room);
            head3.AttachModule(new DemonBossDraw(head3, Globals.Content.Load<Texture2D>("Textures\\boss_demonlord_head")));
            DemonBossHeadUpdate2 headState3 = new DemonBossHeadUpdate2(head3, new Vector2(296, -236), 6, true, 5f, 2f, 100f, neck3.DrawModule as DemonlordNeckDraw, healthBar.DrawModule as HealthDraw, !attackPattern, DifficultySettings.DemonBossNumFireballs[(int)Globals.DifficultyLevel], DifficultySettings.NormalStateTimer[(int)Globals.DifficultyLevel]);
            head3.AttachModule(headState3);
            head3.DrawModule.Depth = 0.5f;
            head3.AttachModule(new BoundingBoxPhysics(head3, Globals.Content.Load<Texture2D>("Textures\\boss_collision_demon"), false));
            head3.Tag = new string("boss".ToCharArray());

            // All three heads share one list and each receives it after the list is complete.
            List<DemonBossHeadUpdate2> heads = new List<DemonBossHeadUpdate2>();
            heads.Add(headState1);
            heads.Add(headState2);
            heads.Add(headState3);
            headState1.SetDemonHeads(heads);
            headState2.SetDemonHeads(heads);
            headState3.SetDemonHeads(heads);

            // Three pairs of starting rocks are built inline with the same modules as the
            // FloatUpRock platform.
            for (int i = 1; i < 4; i++)
            {
                // Random.Next(0, 120) gives 0 to 119, which is added to each pair's X base.
                int randomValue = Globals.Random.Next(0, 120);
                // For i = 1, 2, 3 the left rock's Y is -384, -284 and -184, and the right rock's
                // is -354, -254 and -154.
                SceneItem rock = new SceneItem(Globals.Game, new Vector2(32 + randomValue, -484 + i * 100), 0.0f);
                rock.AttachModule(new DrawModule(rock, Globals.Content.Load<Texture2D>("Textures\\platform_rock_final_fight")));
                rock.DrawModule.SpriteOrigin = new Vector2(0, 8);
                rock.DrawModule.Depth = 0.6f;
                rock.AttachModule(new HorizontalMovement(rock, 32 + randomValue, 15, 5, false));
                rock.AttachModule(new DirectionalMovement(rock, 270, 0, 50));
                rock.AttachModule(new BoundingBoxPhysics(rock, Globals.Content.Load<Texture2D>("Textures\\platform_collision"), false));
                rock.AttachModule(new DestroyOutOfBounds(rock));
                rock.AttachModule(new PlatformDestroy(rock, PlatformType.FloatUpRock));
                // The destroy timer grows with height: i = 1 gives 4 to 5 seconds, i = 3 gives 8
                // to 9. The right rock's timer is 0.5 seconds longer.
                Timer time = new Timer(2f + i * 2f + (float)Globals.Random.NextDouble());
                time.AttachTimerModule(new DestroyTimerModule(rock, time));
                rock.AddTimer(time);
                rock.Tag = new string("platform".ToCharArray());

                SceneItem rock2 = new SceneItem(Globals.Game, new Vector2(216 + randomValue, -454 + i * 100), 0.0f);
                rock2.AttachModule(new DrawModule(rock2, Globals.Content.Load<Texture2D>("Textures\\platform_rock_final_fight")));
                rock2.DrawModule.SpriteOrigin = new Vector2(0, 8);
                rock2.DrawModule.Depth = 0.6f;
                rock2.AttachModule(new HorizontalMovement(rock2, 216 + randomValue, 15, 5, false));
                rock2.AttachModule(new DirectionalMovement(rock2, 270, 0, 50));
                rock2.AttachModule(new BoundingBoxPhysics(rock2, Globals.Content.Load<Texture2D>("Textures\\platform_collision"), false));
                rock2.AttachModule(new DestroyOutOfBounds(rock2));
                rock2.AttachModule(new PlatformDestroy(rock2, PlatformType.FloatUpRock));
                Timer time2 = new Timer(2.5f + i * 2f + (float)Globals.Random.NextDouble());
                time2.AttachTimerModule(new DestroyTimerModule(rock2, time2));
                rock2.AddTimer(time2);
                rock2.Tag = new string("platform".ToCharArray());

                // The rocks are built without a parent argument, so they join the room here.
                room.AddChild(rock);
                room.AddChild(rock2);
            }

            Globals.NumberOfShields = 0;
            Globals.NumberOfDoubleJumps = 0;
            Globals.ShieldOn = false;
            Globals.Audio.PlayMusic("mus_boss");

            return room;
        }


        //Intro screens for levels.
        public static SceneItem CreateArcadeIntroScreen1()
        {
            // First story sequence: three images and three matching text images through
            // StoryScreenDraw, then the first level's select screen. The two lists are parallel,
            // so both need the same count.
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);
            List<Texture2D> sprites = new List<Texture2D>();
            sprites.Add(Globals.Content.Load<Texture2D>("Textures//bkg_story"));
            sprites.Add(Globals.Content.Load<Texture2D>("Textures//bkg_story2"));
            sprites.Add(Globals.Content.Load<Texture2D>("Textures//bkg_story3"));
            List<Texture2D> textSprites = new List<Texture2D>();
            textSprites.Add(Globals.Content.Load<Texture2D>("Textures//bkg_story1_txt"));
            textSprites.Add(Globals.Content.Load<Texture2D>("Textures//bkg_story2_txt"));
            textSprites.Add(Globals.Content.Load<Texture2D>("Textures//bkg_story3_txt"));

            room.AttachModule(new StoryScreenDraw(room, sprites, textSprites, Room.ArcadeOneScreen));
            room.DrawModule.Depth = 0.12f;
            ObjectFactory.ShowMessage(DisplayText.FinishLevel);
            return room;
        }

        public static SceneItem CreateArcadeIntroScreen2()
        {
            // The demon-lord story sequence, built the same way as the first, leading to the
            // seventh level's select screen.
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);
            List<Texture2D> sprites = new List<Texture2D>();
            sprites.Add(Globals.Content.Load<Texture2D>("Textures//bkg_story_demonlord_1"));
            sprites.Add(Globals.Content.Load<Texture2D>("Textures//bkg_story_demonlord_2"));
            sprites.Add(Globals.Content.Load<Texture2D>("Textures//bkg_story_demonlord_3"));
            List<Texture2D> textSprites = new List<Texture2D>();
            textSprites.Add(Globals.Content.Load<Texture2D>("Textures//bkg_story_demonlord_1_txt"));
            textSprites.Add(Globals.Content.Load<Texture2D>("Textures//bkg_story_demonlord_2_txt"));
            textSprites.Add(Globals.Content.Load<Texture2D>("Textures//bkg_story_demonlord_3_txt"));

            room.AttachModule(new StoryScreenDraw(room, sprites, textSprites, Room.ArcadeSevenScreen));
            room.DrawModule.Depth = 0.12f;
            ObjectFactory.ShowMessage(DisplayText.FinishLevel);
            return room;
        }


        public static SceneItem CreateArcade1Screen()
        {
            // Select screen for arcade level 1: a panel at 0.12 and a PressAUpdate that opens
            // Room.ArcadeOne.
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);

            room.AttachModule(new DrawModule(room, Globals.Content.Load<Texture2D>("Textures//ui_level_select_1")));
            room.DrawModule.Depth = 0.12f;
            room.AttachModule(new PressAUpdate(room, Room.ArcadeOne));
            ObjectFactory.ShowMessage(DisplayText.FinishLevel);
            return room;
        }

        public static SceneItem CreateArcade2Screen()
        {
            // Select screen for arcade level 2, opening Room.ArcadeTwo.
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);

            room.AttachModule(new DrawModule(room, Globals.Content.Load<Texture2D>("Textures//ui_level_select_2")));
            room.DrawModule.Depth = 0.12f;
            room.AttachModule(new PressAUpdate(room, Room.ArcadeTwo));
            ObjectFactory.ShowMessage(DisplayText.FinishLevel);
            return room;
        }

        public static SceneItem CreateArcade3Screen()
        {
            // Select screen for arcade level 3, opening Room.ArcadeThree.
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);

            room.AttachModule(new DrawModule(room, Globals.Content.Load<Texture2D>("Textures//ui_level_select_3")));
            room.DrawModule.Depth = 0.12f;
            room.AttachModule(new PressAUpdate(room, Room.ArcadeThree));
            ObjectFactory.ShowMessage(DisplayText.FinishLevel);
            return room;
        }

        public static SceneItem CreateArcade4Screen()
        {
            // Select screen for arcade level 4, opening Room.ArcadeFour.
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);

            room.AttachModule(new DrawModule(room, Globals.Content.Load<Texture2D>("Textures//ui_level_select_4")));
            room.DrawModule.Depth = 0.12f;
            room.AttachModule(new PressAUpdate(room, Room.ArcadeFour));
            ObjectFactory.ShowMessage(DisplayText.FinishLevel);
            return room;
        }

        public static SceneItem CreateArcade5Screen()
        {
            // Select screen for arcade level 5, opening Room.ArcadeFive.
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);

            room.AttachModule(new DrawModule(room, Globals.Content.Load<Texture2D>("Textures//ui_level_select_5")));
            room.DrawModule.Depth = 0.12f;
            room.AttachModule(new PressAUpdate(room, Room.ArcadeFive));
            ObjectFactory.ShowMessage(DisplayText.FinishLevel);
            return room;
        }
        public static SceneItem CreateArcade6Screen()
        {
            // Select screen for arcade level 6, opening Room.ArcadeSix.
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);

            room.AttachModule(new DrawModule(room, Globals.Content.Load<Texture2D>("Textures//ui_level_select_6")));
            room.DrawModule.Depth = 0.12f;
            room.AttachModule(new PressAUpdate(room, Room.ArcadeSix));
            ObjectFactory.ShowMessage(DisplayText.FinishLevel);
            return room;
        }

        public static SceneItem CreateArcade7Screen()
        {
            // The demon-lord select screens use the dl1 to dl3 images; this one opens
            // Room.ArcadeSeven.
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);

            room.AttachModule(new DrawModule(room, Globals.Content.Load<Texture2D>("Textures//ui_level_select_dl1")));
            room.DrawModule.Depth = 0.12f;
            room.AttachModule(new PressAUpdate(room, Room.ArcadeSeven));
            ObjectFactory.ShowMessage(DisplayText.FinishLevel);
            return room;
        }

        public static SceneItem CreateArcade8Screen()
        {
            // Select screen for arcade level 8, opening Room.ArcadeEight.
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);

            room.AttachModule(new DrawModule(room, Globals.Content.Load<Texture2D>("Textures//ui_level_select_dl2")));
            room.DrawModule.Depth = 0.12f;
            room.AttachModule(new PressAUpdate(room, Room.ArcadeEight));
            ObjectFactory.ShowMessage(DisplayText.FinishLevel);
            return room;
        }

        public static SceneItem CreateArcade9Screen()
        {
            // Select screen for arcade level 9, opening Room.ArcadeNine.
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);

            room.AttachModule(new DrawModule(room, Globals.Content.Load<Texture2D>("Textures//ui_level_select_dl3")));
            room.DrawModule.Depth = 0.12f;
            room.AttachModule(new PressAUpdate(room, Room.ArcadeNine));
            ObjectFactory.ShowMessage(DisplayText.FinishLevel);
            return room;
        }

        /// <summary>
        /// Tutorial intro. PressAorBUpdate leads to the first tutorial screen or back to the main
        /// menu. A fading text item is parented to SceneItem.UiRoot through its constructor, and
        /// the message becomes ATutBMenu.
        /// </summary>
        public static SceneItem CreateTutIntro()
        {
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);
            room.AttachModule(new DrawModule(room, Globals.Content.Load<Texture2D>("Textures//bkg_tut_intro")));
            
            room.DrawModule.Depth = 0.12f;
            room.AttachModule(new PressAorBUpdate(room, Room.TutOneScreen, Room.MainMenu));
            SceneItem text = new SceneItem(Globals.Game, new Vector2(15, 0), 0.0f, SceneItem.UiRoot);
            text.AttachModule(new FadeDraw(text, Globals.Content.Load<Texture2D>("Textures//bkg_tut_intro_txt"), 0.5f, 1, true));
            text.DrawModule.Depth = 0.11f;
            ObjectFactory.ShowMessage(DisplayText.ATutBMenu);
            return room;
        }
        public static SceneItem CreateTut1Screen()
        {
            // Screen before tutorial 1, opening Room.TutOne.
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);

            room.AttachModule(new DrawModule(room, Globals.Content.Load<Texture2D>("Textures//bkg_tut1")));
            room.DrawModule.Depth = 0.12f;
            room.AttachModule(new PressAUpdate(room, Room.TutOne));
            ObjectFactory.ShowMessage(DisplayText.FinishLevel);
            return room;
        }
        public static SceneItem CreateTut2Screen()
        {
            // Screen before tutorial 2, opening Room.TutTwo.
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);

            room.AttachModule(new DrawModule(room, Globals.Content.Load<Texture2D>("Textures//bkg_tut2")));
            room.DrawModule.Depth = 0.12f;
            room.AttachModule(new PressAUpdate(room, Room.TutTwo));
            ObjectFactory.ShowMessage(DisplayText.FinishLevel);
            return room;
        }
        public static SceneItem CreateTut3Screen()
        {
            // Screen before tutorial 3, opening Room.TutThree.
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);

            room.AttachModule(new DrawModule(room, Globals.Content.Load<Texture2D>("Textures//bkg_tut3")));
            room.DrawModule.Depth = 0.12f;
            room.AttachModule(new PressAUpdate(room, Room.TutThree));
            ObjectFactory.ShowMessage(DisplayText.FinishLevel);
            return room;
        }
        public static SceneItem CreateTut4Screen()
        {
            // Screen before tutorial 4, opening Room.TutFour.
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);

            room.AttachModule(new DrawModule(room, Globals.Content.Load<Texture2D>("Textures//bkg_tut4")));
            room.DrawModule.Depth = 0.12f;
            room.AttachModule(new PressAUpdate(room, Room.TutFour));
            ObjectFactory.ShowMessage(DisplayText.FinishLevel);
            return room;
        }
        public static SceneItem CreateTut5Screen()
        {
            // Screen before tutorial 5, opening Room.TutFive.
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);

            room.AttachModule(new DrawModule(room, Globals.Content.Load<Texture2D>("Textures//bkg_tut5")));
            room.DrawModule.Depth = 0.12f;
            room.AttachModule(new PressAUpdate(room, Room.TutFive));
            ObjectFactory.ShowMessage(DisplayText.FinishLevel);
            return room;
        }

        /// <summary>
        /// Credits: a default panel with the fading credits text added to SceneItem.UiRoot through
        /// AddChild, returning to the main menu.
        /// </summary>
        public static SceneItem CreateCredits()
        {
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);

            room.AttachModule(new DrawModule(room, Globals.Content.Load<Texture2D>("Textures//bkg_credits_default")));
            room.DrawModule.Depth = 0.12f;
            SceneItem text = new SceneItem(Globals.Game, new Vector2(13, 0 - 25), 0.0f);
            text.AttachModule(new FadeDraw(text, Globals.Content.Load<Texture2D>("Textures//bkg_credits"), 2f, 1.5f, true));
            text.DrawModule.Depth = 0.11f;
            SceneItem.UiRoot.AddChild(text);

            room.AttachModule(new PressAUpdate(room, Room.MainMenu));
            ObjectFactory.ShowMessage(DisplayText.FinishLevel);
            return room;
        }

        /// <summary>
        /// Purchase prompt. The two target rooms go to PurchaseUpdate, the fading text is parented
        /// to UiRoot, and the message becomes Purchase.
        /// </summary>
        public static SceneItem CreatePurchaseScreen(Room nextRoomPurchased, Room nextRoomNotPurchased)
        {
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);

            room.AttachModule(new DrawModule(room, Globals.Content.Load<Texture2D>("Textures//bkg_purchase")));
            room.DrawModule.Depth = 0.12f;
            room.AttachModule(new PurchaseUpdate(room, nextRoomPurchased, nextRoomNotPurchased));
            SceneItem text = new SceneItem(Globals.Game, new Vector2(15, 0), 0.0f, SceneItem.UiRoot);
            text.AttachModule(new FadeDraw(text, Globals.Content.Load<Texture2D>("Textures//bkg_purchase_txt"), 0.5f, 1, true));
            text.DrawModule.Depth = 0.11f;
            ObjectFactory.ShowMessage(DisplayText.Purchase);
            return room;
        }

        #endregion
        #region Arcade End Screens
        //Screens after finishing regular arcade
        public static SceneItem CreateEndingZero()
        {
            // First screen after the first boss: a samurai credits panel with the same fading
            // credits text as CreateCredits, leading to Room.EndingOne.
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);

            room.AttachModule(new DrawModule(room, Globals.Content.Load<Texture2D>("Textures//bkg_credits_samurai")));
            room.DrawModule.Depth = 0.12f;
            SceneItem text = new SceneItem(Globals.Game, new Vector2(13, 0 - 25), 0.0f);
            text.AttachModule(new FadeDraw(text, Globals.Content.Load<Texture2D>("Textures//bkg_credits"), 2f, 1.5f, true));
            text.DrawModule.Depth = 0.11f;
            SceneItem.UiRoot.AddChild(text);
            room.AttachModule(new PressAUpdate(room, Room.EndingOne));
            ObjectFactory.ShowMessage(DisplayText.FinishLevel);
            return room;
        }
        /// <summary>
        /// Credits flight over ten clouds, with the ninja driven by NinjaCreditsUpdate toward
        /// Room.EndingTwo. Offsets are 25 to 374 on X and i*100 plus 0 to 24 on Y; for example, i =
        /// 9 lands between 900 and 924.
        /// </summary>
        public static SceneItem CreateEndingOne()
        {
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);
            Globals.LevelDirection = LevelDirection.Still;
            Globals.LevelLength = 720;


            // The ninja here is built without a parent argument and joined with AddChild;
            // CreateEndingThree and CreateEndingFour pass the room to the constructor instead.
            SceneItem ninja = new SceneItem(Globals.Game, Vector2.Zero);
            ninja.AttachModule(new NinjaCreditsDraw(ninja, Globals.Content.Load<Texture2D>("Textures\\ninja")));
            ninja.AttachModule(new NinjaCreditsUpdate(ninja, 700f, 1, 1, Room.EndingTwo));
            room.AddChild(ninja);

            SceneItem background = new SceneItem(Globals.Game, Vector2.Zero);
            background.AttachModule(new EndingOneBackgroundDraw(background, Globals.Content.Load<Texture2D>("Textures\\bkg_sky"), 0.75f));
            room.AddChild(background);

            for (int i = 0; i < 10; i++)
            {
                int offsetX = Globals.Random.Next(25, 375);
                int offsetY = i * 100 + Globals.Random.Next(0, 25);
                room.AddChild(ObjectFactory.CreatePlatform(new Vector2(offsetX, offsetY), PlatformType.Cloud));
            }
            return room;
        }

        /// <summary>
        /// Castle credits scene: a clouds layer and a castle layer through EndingTwoBackgroundDraw,
        /// leading to Room.EndingThree.
        /// </summary>
        public static SceneItem CreateEndingTwo()
        {
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);
            Globals.LevelDirection = LevelDirection.Still;
            Globals.LevelLength = 720;


            SceneItem ninja = new SceneItem(Globals.Game, Vector2.Zero);
            ninja.AttachModule(new NinjaCreditsDraw(ninja, Globals.Content.Load<Texture2D>("Textures\\ninja")));
            ninja.AttachModule(new NinjaCreditsUpdate(ninja, 700f, 1, 1, Room.EndingThree));
            room.AddChild(ninja);

            SceneItem castleBackground = new SceneItem(Globals.Game, Vector2.Zero);
            castleBackground.AttachModule(new EndingTwoBackgroundDraw(castleBackground, Globals.Content.Load<Texture2D>("Textures\\bkg_clouds"), 0.75f, false, false));
            room.AddChild(castleBackground);

            SceneItem castleForeground = new SceneItem(Globals.Game, Vector2.Zero);
            castleForeground.AttachModule(new EndingTwoBackgroundDraw(castleForeground, Globals.Content.Load<Texture2D>("Textures\\scenery_castle"), 0.75f, true, true));
            room.AddChild(castleForeground);

            return room;
        }
        
        /// <summary>
        /// Tree credits scene with seven Tree platforms at the same kind of offsets as the clouds,
        /// leading to Room.EndingFour.
        /// </summary>
        public static SceneItem CreateEndingThree()
        {
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);
            Globals.LevelDirection = LevelDirection.Still;
            Globals.LevelLength = 720;


            SceneItem ninja = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, room);
            ninja.AttachModule(new NinjaCreditsDraw(ninja, Globals.Content.Load<Texture2D>("Textures\\ninja")));
            ninja.AttachModule(new NinjaCreditsUpdate(ninja, 700f, 1, 1, Room.EndingFour));

            SceneItem treeBackground = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, room);
            treeBackground.AttachModule(new EndingThreeBackgroundDraw(treeBackground, Globals.Content.Load<Texture2D>("Textures\\bkg_clouds"), 0.75f, false, true));

            SceneItem treeForeground = new SceneItem(Globals.Game, new Vector2(184, 0), 0.0f, room);
            treeForeground.AttachModule(new EndingThreeBackgroundDraw(treeForeground, Globals.Content.Load<Texture2D>("Textures\\scenery_tree"), 0.75f, true, false));

            for (int i = 0; i < 7; i++)
            {
                int offsetX = Globals.Random.Next(25, 375);
                int offsetY = i * 100 + Globals.Random.Next(0, 25);
                room.AddChild(ObjectFactory.CreatePlatform(new Vector2(offsetX, offsetY), PlatformType.Tree));
            }

            return room;
        }

        /// <summary>
        /// Waterfall landing scene: NinjaCreditsLand leads to the leaderboard, a LogSpawnTimer
        /// fires first after 0.25 seconds, and eight logs start at Y i*50 plus 0 to 49.
        /// </summary>
        public static SceneItem CreateEndingFour()
        {
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);
            Globals.LevelDirection = LevelDirection.Still;
            Globals.LevelLength = 720;
            

            SceneItem ninja = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, room);
            ninja.AttachModule(new NinjaCreditsDraw(ninja, Globals.Content.Load<Texture2D>("Textures\\ninja")));
            ninja.AttachModule(new NinjaCreditsLand(ninja, 700f, 1, 1, Room.Leaderboard));

            SceneItem background = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, room);
            background.AttachModule(new EndingFourBackgroundDraw(background, Globals.Content.Load<Texture2D>("Textures\\bkg_waterfall"), false));
            background.DrawModule.Depth = 1.0f;

            SceneItem waterfall = new SceneItem(Globals.Game, new Vector2(0, 0), 0.0f, room);
            waterfall.AttachModule(new EndingFourBackgroundDraw(waterfall, Globals.Content.Load<Texture2D>("Textures\\scenery_waterfall"), true));
            waterfall.DrawModule.Depth = 0.99f;

            // The ground sits at Y 420 here instead of -32.
            SceneItem ground = new SceneItem(Globals.Game, new Vector2(0, 420), 0.0f, room);
            ground.AttachModule(new DrawModule(ground, Globals.Content.Load<Texture2D>("Textures\\ground_waterfall")));
            ground.DrawModule.Depth = 0.3f;

            Timer timer = new Timer(0.25f);
            LogSpawnTimer spawnTimer = new LogSpawnTimer(room, timer);
            timer.AttachTimerModule(spawnTimer);
            room.AddTimer(timer);

            for (int i = 0; i < 8; i++)
            {
                int offsetX = Globals.Random.Next(25, 300);
                float offsetY = i * 50 + Globals.Random.Next(0, 50);
                room.AddChild(ObjectFactory.CreatePlatform(new Vector2(offsetX, offsetY), PlatformType.Log));
            }

            return room;
        }

        /// <summary>
        /// Credits panel after the final fight, leading to Room.EndingSix.
        /// </summary>
        public static SceneItem CreateEndingFive()
        {
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);
            
            room.AttachModule(new DrawModule(room, Globals.Content.Load<Texture2D>("Textures//bkg_credits_demonlord")));
            room.DrawModule.Depth = 0.12f;
            SceneItem text = new SceneItem(Globals.Game, new Vector2(13, 0 - 25), 0.0f);
            text.AttachModule(new FadeDraw(text, Globals.Content.Load<Texture2D>("Textures//bkg_credits"), 2f, 1.5f, true));
            text.DrawModule.Depth = 0.11f;
            SceneItem.UiRoot.AddChild(text);
            room.AttachModule(new PressAUpdate(room, Room.EndingSix));
            ObjectFactory.ShowMessage(DisplayText.FinishLevel);
            return room;
        }

        /// <summary>
        /// Demon-lord credits scene: the body item starts with a rotation of 60 and uses
        /// DemonCreditsUpdate with 500 and 1. Pressing A leads to Room.EndingSeven.
        /// </summary>
        public static SceneItem CreateEndingSix()
        {
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);
            Globals.LevelDirection = LevelDirection.Still;
            Globals.LevelLength = 720;
            
            SceneItem background = new SceneItem(Globals.Game, new Vector2(0, 0), 0.0f, room);
            background.AttachModule(new HellSceneryDraw(background, Globals.Content.Load<Texture2D>("Textures\\scenery_demonlord"), 1, 8));
            background.DrawModule.Depth = 0.199f;
            
            background = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, room);
            background.AttachModule(new SceneryDraw(background, Globals.Content.Load<Texture2D>("Textures\\bkg_demonlord"), 0.5f, 1));
            background.DrawModule.Depth = 1.0f;
            
            SceneItem ground = new SceneItem(Globals.Game, new Vector2(0,0), 0.0f, room);
            ground.AttachModule(new EndingSixDraw(ground, 0.75f));
            ground.DrawModule.Depth = 0.1f;

            SceneItem demon = new SceneItem(Globals.Game, Vector2.Zero, 60.0f, room);
            demon.AttachModule(new DemonCreditsUpdate(demon, 500, 1));
            demon.AttachModule(new DemonCreditsDraw(demon, Globals.Content.Load<Texture2D>("Textures\\boss_demonlord_body")));
            demon.DrawModule.SpriteOrigin = new Vector2(41, 14);
            
            room.AttachModule(new PressAUpdate(room, Room.EndingSeven));

            return room;
        }

        /// <summary>
        /// Like EndingSix, but it adds the lava strip and EndingSevenDraw and leads to the
        /// leaderboard.
        /// </summary>
        public static SceneItem CreateEndingSeven()
        {
            SceneItem room = new SceneItem(Globals.Game, Vector2.Zero);
            Globals.LevelDirection = LevelDirection.Still;
            Globals.LevelLength = 720;

            SceneItem background = new SceneItem(Globals.Game, new Vector2(0, 0), 0.0f, room);
            background.AttachModule(new HellSceneryDraw(background, Globals.Content.Load<Texture2D>("Textures\\scenery_demonlord"), 1, 8));
            background.DrawModule.Depth = 0.199f;
            
            background = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, room);
            background.AttachModule(new SceneryDraw(background, Globals.Content.Load<Texture2D>("Textures\\bkg_demonlord"), 0.5f, 1));
            background.DrawModule.Depth = 1.0f;
            
            SceneItem ground = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, room);
            ground.AttachModule(new LavaDraw(ground, Globals.Content.Load<Texture2D>("Textures\\ground_demonlord_lava"), new Vector2(0, 484), 50, true));
            ground.DrawModule.Depth = 0.7f;

            SceneItem ground2 = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, room);
            ground2.AttachModule(new EndingSevenDraw(ground2, 0.75f));
            ground2.DrawModule.Depth = 0.1f;

            SceneItem demon = new SceneItem(Globals.Game, Vector2.Zero, 60.0f, room);
            demon.AttachModule(new DemonCreditsUpdate(demon, 500, 1));
            demon.AttachModule(new DemonCreditsDraw(demon, Globals.Content.Load<Texture2D>("Textures\\boss_demonlord_body")));
            demon.DrawModule.SpriteOrigin = new Vector2(41, 14);

            room.AttachModule(new PressAUpdate(room, Room.Leaderboard));
            return room;
        }

        #endregion

        #region Post Ending
        /// <summary>
        /// Leaderboard page. The same LeaderboardUpdate instance is attached and also passed to
        /// LeaderboardDraw, so the draw reads that update's state.
        /// </summary>
        public static SceneItem CreateLeaderboard(Leaderboard leaderboard, Room nextRoom)
        {
            SceneItem layout = new SceneItem(Globals.Game, Vector2.Zero);
            LeaderboardUpdate update = new LeaderboardUpdate(layout, leaderboard, nextRoom);
            layout.AttachModule(update);
            layout.AttachModule(new LeaderboardDraw(layout, Globals.Content.Load<Texture2D>("Textures\\ui_blank_side"), Globals.Content.Load<SpriteFont>("Fonts\\Jenkins"), Color.Black, update));
            layout.DrawModule.Depth = 1f;
            return layout;
        }

        /// <summary>
        /// The page listing all leaderboards, with the same update-shared-with-draw pairing plus an
        /// arrow texture.
        /// </summary>
        public static SceneItem CreateAllLeaderboards()
        {
            SceneItem layout = new SceneItem(Globals.Game, Vector2.Zero);
            AllLeaderboardsUpdate update = new AllLeaderboardsUpdate(layout);
            layout.AttachModule(update);
            layout.AttachModule(new AllLeaderboardsDraw(layout, Globals.Content.Load<Texture2D>("Textures\\ui_blank_side"), Globals.Content.Load<Texture2D>("Textures\\high_score_arrow"), Globals.Content.Load<SpriteFont>("Fonts\\Jenkins"), Color.Black, update));
            layout.DrawModule.Depth = 1f;
            return layout;
        }
        #endregion
        #region UI
        /// <summary>
        /// Just the two side bars.
        /// </summary>
        public static SceneItem CreateSideBarsUI()
        {
            SceneItem layout = new SceneItem(Globals.Game, Vector2.Zero);
            layout.AddChild(CreateRightSideBar());
            layout.AddChild(CreateLeftSideBar());
            return layout;
        }

        /// <summary>
        /// Arcade level UI: side bars, score bar, vertical height meter, ability bar and pause
        /// menu.
        /// </summary>
        public static SceneItem CreateArcadeUI()
        {
            SceneItem layout = new SceneItem(Globals.Game, Vector2.Zero);
            layout.AddChild(CreateRightSideBar());
            layout.AddChild(CreateLeftSideBar());
            layout.AddChild(CreateScoreBar());
            layout.AddChild(CreateVerticalHeightMeter());
            layout.AddChild(CreateAbilityBar());
            layout.AddChild(CreatePauseMenu());
            return layout;
        }

        /// <summary>
        /// Boss UI: the arcade set without the height meter.
        /// </summary>
        public static SceneItem CreateArcadeBossUI()
        {
            SceneItem layout = new SceneItem(Globals.Game, Vector2.Zero);

            layout.AddChild(CreateRightSideBar());
            layout.AddChild(CreateLeftSideBar());
            layout.AddChild(CreateScoreBar());
            layout.AddChild(CreateAbilityBar());
            layout.AddChild(CreatePauseMenu());

            return layout;
        }

        /// <summary>
        /// Endless UI: the height bar takes the place of the score bar, and there is no vertical
        /// meter.
        /// </summary>
        public static SceneItem CreateEndlessUI()
        {
            SceneItem layout = new SceneItem(Globals.Game, Vector2.Zero);
            layout.AddChild(CreateRightSideBar());
            layout.AddChild(CreateLeftSideBar());
            layout.AddChild(CreateAbilityBar());
            layout.AddChild(CreateHeightBar());
            layout.AddChild(CreatePauseMenu());
            return layout;
        }

        /// <summary>
        /// Height meter: a line at (400, 700) tagged "heightBar" and an icon at (400, 10) with
        /// HeightIconUpdate, grouped under one parent item.
        /// </summary>
        public static SceneItem CreateVerticalHeightMeter()
        {
            SceneItem heightLine = new SceneItem(Globals.Game, new Vector2(400, 700));
            heightLine.AttachModule(new HeightMeterDraw(heightLine, Globals.Content.Load<Texture2D>("Textures//height_meter")));
            heightLine.DrawModule.Depth = 0.12f;
            heightLine.Tag = new string("heightBar".ToCharArray());

            SceneItem icon = new SceneItem(Globals.Game, new Vector2(400, 10));
            icon.AttachModule(new DrawModule(icon, Globals.Content.Load<Texture2D>("Textures//ninja_height_icon")));
            icon.DrawModule.Depth = 0.11f;
            icon.Tag = new string("heightIcon".ToCharArray());
            icon.AttachModule(new HeightIconUpdate(icon));

            SceneItem meter = new SceneItem(Globals.Game, Vector2.Zero);
            meter.AddChild(heightLine);
            meter.AddChild(icon);
            return meter;
        }

        /// <summary>
        /// Score bar at (456, 16) with ScoreDraw text at 0.109, just in front of its 0.11
        /// background.
        /// </summary>
        public static SceneItem CreateScoreBar()
        {
            SceneItem scoreBar = new SceneItem(Globals.Game, new Vector2(456, 16));
            scoreBar.AttachModule(new DrawModule(scoreBar, Globals.Content.Load<Texture2D>("Textures//score_back")));
            scoreBar.DrawModule.Depth = 0.11f;
            scoreBar.Tag = new string("scoreBar".ToCharArray());
            SceneItem scoreText = new SceneItem(Globals.Game, Vector2.Zero);
            scoreText.AttachModule(new ScoreDraw(scoreText, Globals.Content.Load<SpriteFont>("Fonts//Jenkins"), Color.Black));
            scoreText.DrawModule.Depth = 0.109f;
            scoreBar.AddChild(scoreText);
            return scoreBar;
        }

        /// <summary>
        /// Built exactly like the score bar, including the Tag "scoreBar", but with HeightDraw
        /// text.
        /// </summary>
        public static SceneItem CreateHeightBar()
        {
            SceneItem heightBar = new SceneItem(Globals.Game, new Vector2(456, 16));
            heightBar.AttachModule(new DrawModule(heightBar, Globals.Content.Load<Texture2D>("Textures//score_back")));
            heightBar.DrawModule.Depth = 0.11f;
            heightBar.Tag = new string("scoreBar".ToCharArray());
            SceneItem heightText = new SceneItem(Globals.Game, Vector2.Zero);
            heightText.AttachModule(new HeightDraw(heightText, Globals.Content.Load<SpriteFont>("Fonts//Jenkins"), Color.Black));
            heightText.DrawModule.Depth = 0.109f;
            heightBar.AddChild(heightText);
            return heightBar;
        }

        /// <summary>
        /// Ability bar at (664, 656) with AbilityDraw text.
        /// </summary>
        public static SceneItem CreateAbilityBar()
        {
            SceneItem ability = new SceneItem(Globals.Game, new Vector2(664, 656));
            ability.AttachModule(new DrawModule(ability, Globals.Content.Load<Texture2D>("Textures//ability_back")));
            ability.DrawModule.Depth = 0.11f;
            ability.Tag = new string("abilityBar".ToCharArray());
            SceneItem abilityText = new SceneItem(Globals.Game, new Vector2(0, 0));
            abilityText.AttachModule(new AbilityDraw(abilityText, Globals.Content.Load<SpriteFont>("Fonts//Jenkins"), Color.Black));
            abilityText.DrawModule.Depth = 0.109f;
            ability.AddChild(abilityText);
            return ability;
        }

        #endregion
        #region Others
        /// <summary>
        /// The transition overlay at depth 0.10. TransitionDraw and TransitionUpdate both receive
        /// nextRoom, with 1 for the draw and 1000 and 0.5f for the update.
        /// </summary>
        public static SceneItem CreateTransition(Room nextRoom)
        {
            SceneItem transition = new SceneItem(Globals.Game, Vector2.Zero);
            transition.AttachModule(new TransitionDraw(transition, nextRoom, 1));
            transition.DrawModule.Depth = 0.10f;
            transition.AttachModule(new TransitionUpdate(transition, 1000, 0.5f, nextRoom));
            return transition;
        }

        /// <summary>
        /// Right side bar at Globals.VERTICAL_LEVEL_RIGHT_SIDE; SideBarDraw receives true for this
        /// side.
        /// </summary>
        public static SceneItem CreateRightSideBar()
        {
            SceneItem rightSideBar = new SceneItem(Globals.Game, new Vector2(Globals.VERTICAL_LEVEL_RIGHT_SIDE, 0));
            rightSideBar.AttachModule(new SideBarDraw(rightSideBar, true));
            rightSideBar.DrawModule.Depth = 0.14f;
            rightSideBar.Tag = new string("rightSideBar".ToCharArray());
            return rightSideBar;
        }

        /// <summary>
        /// Left side bar at the origin, with false.
        /// </summary>
        public static SceneItem CreateLeftSideBar()
        {
            SceneItem leftSideBar = new SceneItem(Globals.Game, Vector2.Zero);

            leftSideBar.AttachModule(new SideBarDraw(leftSideBar, false));
            leftSideBar.DrawModule.Depth = 0.14f;
            leftSideBar.Tag = new string("leftSideBar".ToCharArray());
            return leftSideBar;
        }

        /// <summary>
        /// Boss health bar at (456, 64), below the score bar at (456, 16). bossHealth is passed to
        /// HealthDraw unchanged.
        /// </summary>
        public static SceneItem CreateBossHealthBar(int bossHealth)
        {
            SceneItem healtBar = new SceneItem(Globals.Game, new Vector2(456, 64));
            healtBar.AttachModule(new HealthDraw(healtBar, Globals.Content.Load<Texture2D>("Textures//boss_health_text"), Globals.Content.Load<Texture2D>("Textures//ui_boss_health"), bossHealth));
            healtBar.DrawModule.Depth = 0.11f;
            healtBar.Tag = new string("healthBar".ToCharArray());

            return healtBar;
        }

        /// <summary>
        /// The pause menu starts hidden through DrawSceneItem = false; PauseUpdate is attached to
        /// it.
        /// </summary>
        public static SceneItem CreatePauseMenu()
        {
            SceneItem pauseMenu = new SceneItem(Globals.Game, new Vector2(490, 152));           
            pauseMenu.AttachModule(new DrawModule(pauseMenu, Globals.Content.Load<Texture2D>("Textures//ui_pause")));
            pauseMenu.AttachModule(new PauseUpdate(pauseMenu));
            pauseMenu.DrawModule.Depth = 0.12f;
            pauseMenu.DrawSceneItem = false;
            pauseMenu.Tag = new string("pauseMenu".ToCharArray());
            return pauseMenu;
        }

        public static SceneItem CreateVolumeSlider()
        {
            return null;
        }

        /// <summary>
        /// Shows the message named by type in the single shared message item, creating that item on
        /// first use. Setting the sprite to null clears it.
        /// </summary>
        public static void ShowMessage(DisplayText type)
        {
            // Lazy creation: the first call builds the message item, and later calls reuse it.
            if (Globals.MessageText == null)
            {
                ObjectFactory.CreateMessage();
            }
            // A repeat of the current message returns early, so a texture is not loaded again.
            // Vibrate is always reapplied because its image depends on Globals.VibrateController,
            // which may have changed.
            if (Globals.CurrentMessage == type && type != DisplayText.Vibrate)
            {
                return;
            }

            // The current message is recorded before the switch, so a type with no case is still
            // remembered while the displayed sprite stays as it was.
            Globals.CurrentMessage = type;
            switch (type)
            {
                // None clears the sprite with null rather than loading a blank texture.
                case DisplayText.None:
                    {
                        ((MessageDraw)Globals.MessageText.DrawModule).SetSprite(null);
                        break;
                    }
                case DisplayText.Arcade:
                    {
                        ((MessageDraw)Globals.MessageText.DrawModule).SetSprite(Globals.Content.Load<Texture2D>("Textures//txt_arcade"));
                        break;
                    }
                case DisplayText.Endless:
                    {
                        ((MessageDraw)Globals.MessageText.DrawModule).SetSprite(Globals.Content.Load<Texture2D>("Textures//txt_endless"));
                        break;
                    }
                case DisplayText.Tutorial:
                    {
                        ((MessageDraw)Globals.MessageText.DrawModule).SetSprite(Globals.Content.Load<Texture2D>("Textures//txt_tutorial"));
                        break;
                    }
                case DisplayText.Options:
                    {
                        ((MessageDraw)Globals.MessageText.DrawModule).SetSprite(Globals.Content.Load<Texture2D>("Textures//txt_options"));
                        break;
                    }
                case DisplayText.Credits:
                    {
                        ((MessageDraw)Globals.MessageText.DrawModule).SetSprite(Globals.Content.Load<Texture2D>("Textures//txt_credits"));
                        break;
                    }
                case DisplayText.PurchaseMenu:
                    {
                        ((MessageDraw)Globals.MessageText.DrawModule).SetSprite(Globals.Content.Load<Texture2D>("Textures//txt_purchase_menu"));
                        break;
                    }
                case DisplayText.Exit:
                    {
                        ((MessageDraw)Globals.MessageText.DrawModule).SetSprite(Globals.Content.Load<Texture2D>("Textures//txt_exit"));
                        break;
                    }
                case DisplayText.Music:
                    {
                        ((MessageDraw)Globals.MessageText.DrawModule).SetSprite(Globals.Content.Load<Texture2D>("Textures//txt_music"));
                        break;
                    }
                case DisplayText.Sound:
                    {
                        ((MessageDraw)Globals.MessageText.DrawModule).SetSprite(Globals.Content.Load<Texture2D>("Textures//txt_sound"));
                        break;
                    }
                case DisplayText.Controls:
                    {
                        ((MessageDraw)Globals.MessageText.DrawModule).SetSprite(Globals.Content.Load<Texture2D>("Textures//txt_controls"));
                        break;
                    }
                case DisplayText.NinjaTrainee:
                    {
                        ((MessageDraw)Globals.MessageText.DrawModule).SetSprite(Globals.Content.Load<Texture2D>("Textures//txt_ninja_trainee"));
                        break;
                    }
                case DisplayText.Ninja:
                    {
                        ((MessageDraw)Globals.MessageText.DrawModule).SetSprite(Globals.Content.Load<Texture2D>("Textures//txt_ninja"));
                        break;
                    }
                case DisplayText.NinjaAssassin:
                    {
                        ((MessageDraw)Globals.MessageText.DrawModule).SetSprite(Globals.Content.Load<Texture2D>("Textures//txt_ninja_assassin"));
                        break;
                    }
                case DisplayText.NinjaMaster:
                    {
                        ((MessageDraw)Globals.MessageText.DrawModule).SetSprite(Globals.Content.Load<Texture2D>("Textures//txt_ninja_master"));
                        break;
                    }
                case DisplayText.ScreamingNinja:
                    {
                        ((MessageDraw)Globals.MessageText.DrawModule).SetSprite(Globals.Content.Load<Texture2D>("Textures//txt_screaming_ninja"));
                        break;
                    }
                case DisplayText.SamuraiWarlord:
                    {
                        ((MessageDraw)Globals.MessageText.DrawModule).SetSprite(Globals.Content.Load<Texture2D>("Textures//txt_samurai_warlord"));
                        break;
                    }
                case DisplayText.DemonLord:
                    {
                        ((MessageDraw)Globals.MessageText.DrawModule).SetSprite(Globals.Content.Load<Texture2D>("Textures//txt_demon_lord"));
                        break;
                    }
                case DisplayText.NinjaCave:
                    {
                        ((MessageDraw)Globals.MessageText.DrawModule).SetSprite(Globals.Content.Load<Texture2D>("Textures//txt_ninja_cave"));
                        break;
                    }
                case DisplayText.TreeOfEternity:
                    {
                        ((MessageDraw)Globals.MessageText.DrawModule).SetSprite(Globals.Content.Load<Texture2D>("Textures//txt_tree_of_eternity"));
                        break;
                    }
                case DisplayText.FloatingPalace:
                    {
                        ((MessageDraw)Globals.MessageText.DrawModule).SetSprite(Globals.Content.Load<Texture2D>("Textures//txt_floating_palace"));
                        break;
                    }
                case DisplayText.TheGreatLeap:
                    {
                        ((MessageDraw)Globals.MessageText.DrawModule).SetSprite(Globals.Content.Load<Texture2D>("Textures//txt_great_leap"));
                        break;
                    }
                case DisplayText.Ascension:
                    {
                        ((MessageDraw)Globals.MessageText.DrawModule).SetSprite(Globals.Content.Load<Texture2D>("Textures//txt_ascension"));
                        break;
                    }
                case DisplayText.Pirates:
                    {
                        ((MessageDraw)Globals.MessageText.DrawModule).SetSprite(Globals.Content.Load<Texture2D>("Textures//txt_pirates"));
                        break;
                    }
                case DisplayText.StartLevel:
                    {
                        ((MessageDraw)Globals.MessageText.DrawModule).SetSprite(Globals.Content.Load<Texture2D>("Textures//txt_start_level"));
                        break;
                    }
                case DisplayText.FinishLevel:
                    {
                        ((MessageDraw)Globals.MessageText.DrawModule).SetSprite(Globals.Content.Load<Texture2D>("Textures//txt_continue"));
                        break;
                    }
                case DisplayText.Purchase:
                    {
                        ((MessageDraw)Globals.MessageText.DrawModule).SetSprite(Globals.Content.Load<Texture2D>("Textures//txt_purchase"));
                        break;
                    }
                case DisplayText.MainMenu:
                    {
                        ((MessageDraw)Globals.MessageText.DrawModule).SetSprite(Globals.Content.Load<Texture2D>("Textures//txt_main_menu"));
                        break;
                    }
                case DisplayText.Resume:
                    {
                        ((MessageDraw)Globals.MessageText.DrawModule).SetSprite(Globals.Content.Load<Texture2D>("Textures//txt_resume"));
                        break;
                    }
                // The image follows the current value of Globals.VibrateController: txt_vibrate
                // when on, txt_vibrate_off when off.
                case DisplayText.Vibrate:
                    {
                        if (Globals.VibrateController)
                        {
                            ((MessageDraw)Globals.MessageText.DrawModule).SetSprite(Globals.Content.Load<Texture2D>("Textures//txt_vibrate"));
                        }
                        else
                        {
                            ((MessageDraw)Globals.MessageText.DrawModule).SetSprite(Globals.Content.Load<Texture2D>("Textures//txt_vibrate_off"));
                        }
                        break;
                    }
                case DisplayText.HighScores:
                    {
                        ((MessageDraw)Globals.MessageText.DrawModule).SetSprite(Globals.Content.Load<Texture2D>("Textures//txt_high_scores"));
                        break;
                    }
                case DisplayText.ATutBMenu:
                    {
                        ((MessageDraw)Globals.MessageText.DrawModule).SetSprite(Globals.Content.Load<Texture2D>("Textures//txt_ATutBMenu"));
                        break;
                    }
            }
        }
        /// <summary>
        /// Creates the message item at (890, 35) with depth 0.0, the front-most layer, and stores
        /// it in Globals.MessageText without adding it to any parent. A second call would replace
        /// the stored item.
        /// </summary>
        public static void CreateMessage()
        {
            SceneItem message = new SceneItem(Globals.Game, new Vector2(890, 35));
            message.AttachModule(new MessageDraw(message));
            message.DrawModule.Depth = 0.0f;
            message.Tag = new string("message".ToCharArray());
            Globals.MessageText = message;
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Random.Next(2) returns 0 or 1, so the result is -1 or 1 with equal chance.
        /// </summary>
        private static int GetOneOrNegativeOne()
        {
            return -1 + (2 * Globals.Random.Next(2));
        }

        #endregion
        #endregion
    }
}
