using System;
using Microsoft.Xna.Framework;

namespace SpaceWinnie{
    public enum CameraType
    {
        LandObject,
        AirCraft,
    }

    public class Camera
    {
        private CameraType _cameraType;
        private Vector3 _right;
        private Vector3 _up;
        private Vector3 _look;
        private Vector3 _pos;
        private Matrix projectionMatrix;
        public CameraType CameraType
        {
            get { return _cameraType; }
            set { _cameraType = value; }
        }
        public Vector3 Position { get { return _pos; } set { _pos = value; } }
        public Vector3 Right { get { return _right; } }
        public Vector3 Up { get { return _up; } }
        public Vector3 Look { get { return _look; } }

        /// <summary>
        /// The GraphicsDevice must already exist, so this constructor is called from LoadContent.
        /// </summary>
        public Camera(Game game, CameraType cameraType)
        {
            _cameraType = cameraType;



            float aspectRatio = (float)game.GraphicsDevice.Viewport.Width / 
                                game.GraphicsDevice.Viewport.Height;
            // A near plane of 0.0001 against a far plane of 1000 gives a 1:10,000,000 depth range,
            // which leaves little depth-buffer precision.
            projectionMatrix =
                Matrix.CreatePerspectiveFieldOfView(
                    MathHelper.ToRadians(45.0f),
                    aspectRatio,
                    0.0001f,
                    1000.0f);
            _pos = new Vector3(0, 0, 0);
            _right = new Vector3(1, 0, 0);
            _up = new Vector3(0, 1, 0);
            _look = new Vector3(0, 0, 1);
        }

        public void Strafe(float units)
        {
            // we don't move y positionally on strafing because we're strafing along
            // the x-z plane
            if (this.CameraType == CameraType.LandObject)
                _pos += new Vector3(_right.X, 0, _right.Z) * units;
            else
                _pos += _right * units;
        }

        public void Fly(float units)
        {
            // we don't fly along any vector, we always fly straight up, along the
            // y axis

            if (this.CameraType == CameraType.LandObject)
                _pos.Y += units;
            else
                _pos += _up * units;
        }

        public void Walk(float units)
        {
            // we don't walk along the look vector in the Land Object mode because
            // it would enable us to fly
            if (this.CameraType == CameraType.LandObject)
            {
                // Right × world up gives the forward direction flattened onto the ground plane;
                // for right (1,0,0) it is (0,0,-1).
                Vector3 forward = Vector3.Cross(_right, Vector3.Up);
                _pos += new Vector3(forward.X, 0, forward.Z) * units;
            }
            else
                _pos += _look * units;
        }

        public void Pitch(float angle)
        {
            // NOTE: all rotation/roll/pitch rules are to be carried out relative
            // to the object space
            Matrix rotationMatrix = Matrix.CreateFromAxisAngle(_right, angle);
            // Only up and look change; right is the rotation axis and stays as it is.
            _up = Vector3.Transform(_up, rotationMatrix);
            _look = Vector3.Transform(_look, rotationMatrix);
        }

        public void Yaw(float angle)
        {
            Matrix rotationMatrix ;

            // to yaw in the aircraft mode we roll around the y axis in 
            // object space - to yaw in the land object mode we roll around the
            // y axis in world space
            if (this.CameraType == CameraType.LandObject)
                rotationMatrix = Matrix.CreateRotationY(angle);
            else
                rotationMatrix = Matrix.CreateFromAxisAngle(_up, angle);

            _right = Vector3.Transform(_right, rotationMatrix);
            _look = Vector3.Transform(_look, rotationMatrix);
        }

        public void Roll(float angle)
        {
            // roll is only available in aircraft mode
            if (this.CameraType == CameraType.AirCraft)
            {
                Matrix rotationMatrix = Matrix.CreateFromAxisAngle(_look, angle);
                _right = Vector3.Transform(_right, rotationMatrix);
                _up = Vector3.Transform(_up, rotationMatrix);
            }
        }

        public Matrix ViewMatrix
        {
            //For this matrix, see: http://www.xnadevelopment.com/tutorials/camerascreensizing/camerascreensizing.shtml
            get
            {
                // keep camera's axes orthogonal to each other
                _look = Vector3.Normalize(_look);

                // Up is rebuilt from look and right, then right from up and look. This undoes the
                // drift that repeated rotations leave and keeps all three axes unit length and
                // perpendicular.
                _up = Vector3.Cross(_look, _right);
                _up = Vector3.Normalize(_up);

                _right = Vector3.Cross(_up, _look);
                _right = Vector3.Normalize(_right);

                // build the view matrix
                float x = -Vector3.Dot(_right, _pos);
                // The translation row holds the position projected onto each camera axis, negated,
                // so the world moves opposite to the camera.
                float y = -Vector3.Dot(_up, _pos);
                float z = -Vector3.Dot(_look, _pos);

                // The axes go down the columns, which is the transpose of the camera's rotation,
                // as XNA's row-vector matrices expect.
                return new Matrix()
                {
                    M11 = _right.X,
                    M12 = _up.X,
                    M13 = _look.X,
                    M14 = 0.0f,

                    M21 = _right.Y,
                    M22 = _up.Y,
                    M23 = _look.Y,
                    M24 = 0.0f,

                    M31 = _right.Z,
                    M32 = _up.Z,
                    M33 = _look.Z,
                    M34 = 0.0f,

                    M41 = x,
                    M42 = y,
                    M43 = z,
                    M44 = 1.0f
                };
            }
        }

        public Matrix ProjectionMatrix
        {
            get { return this.projectionMatrix; }
        }

    }
}
