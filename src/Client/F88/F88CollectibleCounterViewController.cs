/*
 * Shows a slot's collectible count either as a counter on a plate or as a checkmark once current
 * equals total.
 */
using UnityEngine;

namespace RENNOTIA.Client.F88
{
    public class F88CollectibleCounterViewController : F88MonoBehaviour
    {
        [SerializeField]
        private Countable _counter;
        [SerializeField]
        private GameObject _counterPlate;
        [SerializeField]
        private GameObject _checkmark;

        public void SetupValues(int current, int total)
        {
            // This overload only changes visibility when the slot is complete. Otherwise it
            // updates the numbers and leaves the plate and checkmark as they were.
            if (current == total)
            {
                _counterPlate.SetActive(false);
                _checkmark.SetActive(true);

                return;
            }

            _counter.UpdateCounter(current, total, -1f);
        }

        public void SetupValues(int current, int total, SlotStatus status)
        {
            _counter.UpdateCounter(current, total, -1f);
            // Hides all three objects first, so each branch below turns on only what it needs.
            ResetCounterObjects();

            // A locked slot always shows the counter and never the checkmark, even when current
            // equals total.
            if (status == SlotStatus.Locked)
            {
                _counterPlate.SetActive(true);
                _counter.gameObject.SetActive(true);
            }
            else
            {
                var completed = current == total;
                _checkmark.SetActive(completed);
                _counterPlate.SetActive(!completed);
                _counter.gameObject.SetActive(!completed);
            }
        }

        private void ResetCounterObjects()
        {
            _counter.gameObject.SetActive(false);
            _checkmark.SetActive(false);
            _counterPlate.SetActive(false);
        }
    }
}
