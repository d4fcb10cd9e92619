using System;
using UnityEngine;

    [Serializable]
    public class JalMainMenu : MonoBehaviour
    {
        public int uvAnimationTileX = 0;
        private int uvAnimationTileY = 1;
        //Here you can specify the number of rows and columns of your texture sheet
        public float framesPerSecond = 0f;
        //This is the number of frames per second
        public int index = 0;
        private Vector2 size = new Vector2();
        private float uIndex = 0f;
        private int vIndex = 0;
        private Vector2 offset = new Vector2();

        public float source = 0f;
        public float destination = 0f;

        public Vector3 objPosition = new Vector3();
        private int displacement = 3;

        public virtual void Update()
        {
            Sprite();
            Moving();
        }

        public virtual void Moving()
        {
            // Repeats every 18 seconds: it moves left for the first half and right for the rest, so
            // the figure comes back to its start.
            if ((Time.timeSinceLevelLoad % 18f) < 9)
            {
                // The positive x scale is the left-moving facing; the negated value below mirrors
                // it for rightward motion.
                Vector3 scale = transform.localScale;
                scale.x = 0.1349249f;
                transform.localScale = scale;
                transform.Translate(-displacement * Time.deltaTime, 0f, 0f);
            }
            else
            {
                Vector3 scale = transform.localScale;
                scale.x = -0.1349249f;
                transform.localScale = scale;
                transform.Translate(displacement * Time.deltaTime, 0f, 0f);
            }
        }
        public virtual void Sprite()
        {
            index = (int)(Time.time * framesPerSecond);
            // uvAnimationTileX must be set above zero, or this integer modulo throws.
            index = index % (uvAnimationTileX * uvAnimationTileY);
            size = new Vector2(1f / uvAnimationTileX, 1f / uvAnimationTileY);

            //split into horizontal and vertical index
            uIndex = index % uvAnimationTileX;
            vIndex = index / uvAnimationTileX;

            //build offset
            //v coordinate is the bottom of the image in opengl so we need to invert.
            offset = new Vector2(uIndex * size.x, 1.0f - size.y - vIndex * size.y);

            renderer.material.SetTextureOffset("_MainTex", offset);
            renderer.material.SetTextureScale("_MainTex", size);
        }

        public virtual void Main() { }

    }
