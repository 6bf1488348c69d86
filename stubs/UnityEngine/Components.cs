/*
 * Stand-in for the Unity engine (not Unity's code): the built-in components that the game's
 * scripts use. No rendering: a material keeps its colour and a sound is a printed line. Physics
 * goes no further than Engine.cs and Physics2D.OverlapCircle.
 */
using System;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode2D { Force, Impulse }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic;
		public float mass = 1, gravityScale = 1;

		public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
		{
			var step = mode == ForceMode2D.Impulse ? 1 : Engine.fixedStep;
			velocity = new Vector2(velocity.x + force.x * step / mass, velocity.y + force.y * step / mass);
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public class Collision2D
	{
		public Collider2D collider { get; }
		public GameObject gameObject => collider.gameObject;

		public Collision2D(Collider2D other) { collider = other; }
	}

	public static class Physics2D
	{
		// The first enabled box of the mask's layers whose edge lies within radius of point.
		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
		{
			return Engine.Live(o => (layerMask & 1 << o.layer) != 0).SelectMany(o => o.GetComponents<BoxCollider2D>())
				.FirstOrDefault(box =>
				{
					var c = box.transform.position;
					var dx = Math.Max(Math.Abs(point.x - c.x) - box.size.x / 2, 0);
					var dy = Math.Max(Math.Abs(point.y - c.y) - box.size.y / 2, 0);
					return box.enabled && dx * dx + dy * dy <= radius * radius;
				});
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
	}

	public class Material
	{
		public Color color = new Color(1, 1, 1);
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Animator : Behaviour
	{
		// Nothing is animated here, so the value is not kept.
		public void SetInteger(string name, int value) { }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("sound: " + (clip == null ? "none" : clip.name) + " (" + name + ")");
		}

		public void Stop() => isPlaying = false;
	}
}
