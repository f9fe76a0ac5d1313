/*
 * Extension methods push a Rigidbody2D away from a point with a force that falls off linearly with
 * distance; the second overload also adds an upward push.
 */
using UnityEngine;

	public static class Rigidbody2DExtension
	{

    public static void AddExplosionForce(this Rigidbody2D body, float explosionForce, Vector3 explosionPosition, float explosionRadius)
    {
        var dir = (body.transform.position - explosionPosition);
        // Falloff is 1 at the centre and 0 at the radius, e.g. radius 4 and distance 1 give 0.75;
        // the Vector3 force converts to a Vector2 for AddForce, dropping z.
        float wearoff = 1f - dir.magnitude / explosionRadius;
        body.AddForce(dir.normalized * explosionForce * wearoff);
    }

    public static void AddExplosionForce(this Rigidbody2D body, float explosionForce, Vector3 explosionPosition, float explosionRadius, float upliftModifier)
    {
        var dir = (body.transform.position - explosionPosition);
        float wearoff = 1f - dir.magnitude / explosionRadius;
        Vector3 baseForce = dir.normalized * explosionForce * wearoff;
        body.AddForce(baseForce);

        // Example: wearoff 0.75, upliftModifier 1 and radius 4 give 0.75 * 0.75 = 0.5625 of
        // explosionForce upward.
        float upliftWearoff = wearoff * (1f - upliftModifier / explosionRadius);
        Vector3 upliftForce = Vector2.up * explosionForce * upliftWearoff;
        body.AddForce(upliftForce);
    }
}
