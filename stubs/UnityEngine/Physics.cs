// A plain stand-in for the engine: simple 2D physics. Bodies only fall, and stop on what they would overlap.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public bool isKinematic;
		internal float speed;
	}

	public abstract class Collider2D : Behaviour
	{
		public bool isTrigger;
		/// <summary>The shape as a box's half size rounded by a radius, in world units.</summary>
		internal abstract (float x, float y, float radius) Shape { get; }
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal override (float, float, float) Shape => (0, 0, radius * Math.Max(Math.Abs(transform.localScale.x), Math.Abs(transform.localScale.y)));
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		internal override (float, float, float) Shape => (size.x / 2 * Math.Abs(transform.localScale.x), size.y / 2 * Math.Abs(transform.localScale.y), 0);
	}

	public class Collision2D
	{
		public GameObject gameObject;
		public Collider2D collider;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public static class Physics2D
	{
		const float Gravity = 9.81f, SubStep = 0.02f, Contact = 0.03f;
		internal static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		/// <summary>The distance between two shapes, below zero where they overlap.</summary>
		static float Gap(Vector2 a, (float x, float y, float radius) shapeA, Vector2 b, (float x, float y, float radius) shapeB)
		{
			float dx = Math.Abs(a.x - b.x) - shapeA.x - shapeB.x, dy = Math.Abs(a.y - b.y) - shapeA.y - shapeB.y;
			float edge = dx <= 0 && dy <= 0 ? Math.Max(dx, dy) : (float)Math.Sqrt(Math.Pow(Math.Max(dx, 0), 2) + Math.Pow(Math.Max(dy, 0), 2));
			return edge - shapeA.radius - shapeB.radius;
		}

		static float Gap(Collider2D a, Vector2 position, Collider2D b) => Gap(position, a.Shape, b.transform.position, b.Shape);

		static bool Has(HashSet<(Collider2D, Collider2D)> pairs, Collider2D a, Collider2D b) => pairs.Contains((a, b)) || pairs.Contains((b, a));

		/// <summary>Every collider overlapping the circle, triggers and the caller's own included.</summary>
		public static RaycastHit2D[] CircleCastAll(Vector2 origin, float radius, Vector2 direction) =>
			Engine.Live<Collider2D>().Where(c => Gap(origin, (0, 0, radius), c.transform.position, c.Shape) < 0).Select(c => new RaycastHit2D { collider = c }).ToArray();

		/// <summary>Bodies fall in small steps, then each pair that starts or stops touching is told.</summary>
		internal static void Step()
		{
			var colliders = Engine.Live<Collider2D>().ToList();
			foreach (Rigidbody2D body in Engine.Live<Rigidbody2D>().Where(body => !body.isKinematic).ToList())
			{
				Collider2D own = body.GetComponent<Collider2D>();
				body.speed += Gravity * Time.deltaTime;
				for (float left = body.speed * Time.deltaTime; left > 0; left -= SubStep)
				{
					Vector3 next = body.transform.position;
					next.y -= Math.Min(left, SubStep);
					if (own && !own.isTrigger && colliders.Any(c => c.gameObject != body.gameObject && !c.isTrigger && Gap(own, next, c) < 0))
					{
						body.speed = 0;
						break;
					}
					body.transform.position = next;
				}
			}

			var now = new HashSet<(Collider2D, Collider2D)>();
			var bodies = colliders.Where(c => c.GetComponent<Rigidbody2D>()).ToList();
			foreach (Collider2D a in bodies)
			{
				foreach (Collider2D b in colliders)
				{
					if (a.gameObject != b.gameObject && !Has(now, a, b) && Gap(a, a.transform.position, b) <= Contact)
					{
						now.Add((a, b));
					}
				}
			}
			foreach (var (a, b) in now.Where(pair => !Has(touching, pair.Item1, pair.Item2)).ToList())
			{
				if (!a || !b)
				{
					continue;
				}
				if (a.isTrigger || b.isTrigger)
				{
					a.SendMessage("OnTriggerEnter2D", b);
					b.SendMessage("OnTriggerEnter2D", a);
				}
				else
				{
					a.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject, collider = b });
					b.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject, collider = a });
				}
			}
			foreach (var (a, b) in touching.Where(pair => !Has(now, pair.Item1, pair.Item2)).ToList())
			{
				// Only trigger pairs hear when they part; Unity also sends OnCollisionExit2D,
				// which this stub never does.
				if (a && b && (a.isTrigger || b.isTrigger))
				{
					a.SendMessage("OnTriggerExit2D", b);
					b.SendMessage("OnTriggerExit2D", a);
				}
			}
			touching = now;
		}
	}
}
