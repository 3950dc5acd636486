using UnityEngine;

namespace UnityStandardAssets.Utility
{
    /// <summary>
    /// Top-down minimap camera that follows the Player-tagged object, turning with its heading and
    /// easing to a set height above it.
    /// </summary>
    public class RadarCameraFollow : MonoBehaviour
    {

        [SerializeField]
        private float distance = 14.0f;
        [SerializeField]
        private float height = 23.0f;
        [SerializeField]
        public Transform target;
        [SerializeField]
        float rotationDamping;
        [SerializeField]
        float heightDamping;
        RCC_Demo Rcc_demo;
        void Start()
        {
            Debug.Log("Yes in Start Function");
            // Needs a Player-tagged object when Start runs; if none exists the lookup gives null
            // and this line throws.
            target = GameObject.FindGameObjectWithTag("Player").transform;
        }

        // Update is called once per frame
        void Update()
        {
        }

        void LateUpdate()
        {
            // Early out if we don't have a target
            if (!target)
                return;


            // Calculate the current rotation angles
            var wantedRotationAngle = target.eulerAngles.y;
            var wantedHeight = target.position.y + height;

            var currentRotationAngle = transform.eulerAngles.y;
            var currentHeight = transform.position.y;

            // Damp the rotation around the y-axis
            currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
            // Each frame closes damping times frame time of the gap, so zero damping never moves;
            // 2 at 60 fps closes about 3%.
            currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

            // Convert the angle into a rotation
            var currentRotation = Quaternion.Euler(90f, currentRotationAngle, 0);

            // Set the position of the camera on the x-z plane to:
            // distance meters behind the target
            transform.position = target.position;
            transform.position -= currentRotation * Vector3.forward * distance;

            // Set the height of the camera
            transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

            // Always look at the target
            transform.rotation = currentRotation;
        }


    }
}
