/*
 * Abstract collision component: it keeps a required collision-mask texture and gives a bounding
 * rectangle built from the owner's position, an origin offset, and the mask size times scale.
 * Subclasses implement TestForCollisions over the owner's siblings. IsTester exposes the flag
 * given at construction.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.ObjectModel;

namespace NinjaGuardian
{
    public abstract class PhysicsModule
    {
        protected SceneItem owner;
        protected Texture2D collisionMask;
        protected Vector2 scale;
        protected Vector2 originOffset;
        protected bool tester;

        public abstract SceneItem TestForCollisions(List<SceneItem> siblings);
        public abstract SceneItem TestForCollisions(ReadOnlyCollection<SceneItem> siblings);

        protected PhysicsModule(SceneItem owner, Texture2D collisionMask, bool tester)
        {
            // The mask is required because BoundingRectangle reads its width and height.
            if (collisionMask == null)
            {
                throw new NullReferenceException("Collision mask can not be null in a physics module.");
            }
            this.owner = owner;
            this.collisionMask = collisionMask;
            this.tester = tester;
            scale = Vector2.One;
            originOffset = Vector2.Zero;
        }

        public void Destroy()
        {
            this.owner = null;
        }

        public Rectangle BoundingRectangle
        {
            get
            {
                // Uses the owner's PositionX/PositionY rather than its absolute position, and
                // truncates each part to int separately. Scale is also truncated before
                // multiplying, so mask 32x16 with scale (2, 1) gives 64x16, but scale 1.5 acts as
                // 1 and 0.5 gives zero width.
                return new Rectangle((int)owner.PositionX + (int)originOffset.X, (int)owner.PositionY + (int)originOffset.Y,
                    (collisionMask.Width) * (int)scale.X, (collisionMask.Height) * (int)scale.Y);
            }
        }

        public Texture2D CollisionMask
        {
            get { return collisionMask; }
        }

        public Vector2 Scale
        {
            get { return scale; }
            set { scale = value; }
        }

        public Vector2 OriginOffset
        {
            get { return originOffset; }
            set { originOffset = value; }
        }

        public bool IsTester
        {
            get { return tester; }
        }
    }
}
