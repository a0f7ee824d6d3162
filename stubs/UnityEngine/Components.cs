// A plain stand-in for the Unity engine: the camera, UI, sound, animation and navigation components the
// scripts use. Sound is written to standard output; nothing is drawn.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        const float width = 1920;
        const float height = 1080;
        public bool orthographic = true;
        public float orthographicSize = 5;
        public float fieldOfView = 60;

        /// <summary>The active camera on an object tagged MainCamera.</summary>
        public static Camera main =>
            GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);

        /// <summary>For an orthographic camera: z is the distance in front of the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + transform.rotation * new Vector3(
            (position.x / width * 2 - 1) * orthographicSize * width / height, (position.y / height * 2 - 1) * orthographicSize, position.z);

        /// <summary>For a perspective camera: the ray from the camera through the screen point.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float tan = MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            Vector3 direction = new Vector3((position.x / width * 2 - 1) * tan * width / height, (position.y / height * 2 - 1) * tan, 1);
            return new Ray(transform.position, transform.rotation * direction);
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            direction.Normalize();
            this.direction = direction;
        }

        public Vector3 GetPoint(float distance) => origin + direction * distance;
    }

    public struct Plane
    {
        Vector3 normal;
        float distance;

        public Plane(Vector3 inNormal, Vector3 inPoint)
        {
            inNormal.Normalize();
            normal = inNormal;
            distance = -Vector3.Dot(inNormal, inPoint);
        }

        public bool Raycast(Ray ray, out float enter)
        {
            float along = Vector3.Dot(ray.direction, normal);
            enter = 0;
            if (Math.Abs(along) < 1e-6f)
            {
                return false;
            }
            enter = -(Vector3.Dot(ray.origin, normal) + distance) / along;
            return enter > 0;
        }
    }

    public class AudioClip : Object
    {
    }

    /// <summary>Writes each sound it plays to standard output.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play() => PlayOneShot(clip, 1);
        public void PlayOneShot(AudioClip clip, float volumeScale) => Console.WriteLine("Sound: " + clip?.name);
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("Sound: " + clip.name);
    }

    public class Animator : Behaviour
    {
        public void SetInteger(string name, int value)
        {
        }
    }
}

namespace UnityEngine.UI
{
    /// <summary>The value stays within 0 and maxValue.</summary>
    public class Slider : Behaviour
    {
        float current;
        float max = 1;

        public float value
        {
            get => current;
            set => current = Math.Clamp(value, 0, max);
        }

        public float maxValue
        {
            get => max;
            set
            {
                max = value;
                this.value = current;
            }
        }
    }

    public class Text : Behaviour
    {
        public string text = "";
        public Color color = new Color(0.2f, 0.2f, 0.2f, 1);
    }
}

namespace UnityEngine.AI
{
    /// <summary>Walks straight to its destination at its speed, each frame.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3? destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        void Update()
        {
            if (destination is Vector3 target)
            {
                transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
            }
        }
    }
}
