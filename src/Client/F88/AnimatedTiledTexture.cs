/*
 * Cycles an Image through a sprite array as a flipbook. Enabling picks a start frame and starts a
 * coroutine that shows one sprite, advances the index and waits 1/framesPerSecond seconds.
 * Disabling stops that coroutine, and the next enable picks a new start frame.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace RENNOTIA.Client.F88 
{
    internal class AnimatedTiledTexture : F88MonoBehaviour
    {
        [SerializeField] Sprite[] sprites; 
        [SerializeField] private bool isRandomStart;
        private int index = 0;

        [SerializeField] private Image image;

        public float framesPerSecond = 10.0f;

        private Coroutine _tilingCoroutine;
        
        private void OnEnable()
        {
            if (image == null)
            {
                Debug.LogError("Missing Image in AnimateTiledTexture");
            }

            // The integer Random.Range excludes its upper bound, so a random start is a valid
            // index.
            index = isRandomStart
                ? UnityEngine.Random.Range(0, sprites.Length)
                : 0;

            _tilingCoroutine = StartCoroutine(updateTiling());            
        }
        
        //----------------------

        private void OnDisable() 
        {
            if (_tilingCoroutine != null)
            {
                // Stopping the stored handle means a later OnEnable does not leave two coroutines
                // changing the sprite.
                StopCoroutine(_tilingCoroutine);
                _tilingCoroutine = null;
            }
        }
        
        //----------------------
        
        private IEnumerator updateTiling() 
        {
            while(true)
            {
                // The index wraps before it is read, because the increment below can leave it
                // equal to the length.
                if (index >= sprites.Length)
                {
                    index = 0;
                }
                image.sprite = sprites[index];
                index++;

                // Example: 10 frames per second waits 0.1 seconds between sprites.
                yield return new WaitForSeconds(1 / framesPerSecond);
            }
        }
    }
}
