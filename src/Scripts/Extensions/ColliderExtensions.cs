/*
 * Finds the collider nearest to a given collider by probing with growing overlap spheres centred
 * on its bounds. All four public overloads forward to one private search, passing an optional
 * layer mask and an optional validity predicate, or null for each. The search stops at the first
 * radius that catches any other acceptable collider. Among those it returns the one whose bounds
 * centre is closest, or null if no radius up to finalRadius catches one.
 */
using UnityEngine;
using System.Linq;
using System;

public static class ColliderExtensions
{
    public static Collider GetClosestCollider(this Collider collider, float initialRadius,
        float finalRadius, float radiusIncrement)
    { return getClosestCollider(collider, initialRadius, finalRadius, radiusIncrement, null, null); }

    public static Collider GetClosestCollider(this Collider collider, float initialRadius,
        float finalRadius, float radiusIncrement, int? layers)
    { return getClosestCollider(collider, initialRadius, finalRadius, radiusIncrement, layers, null); }

    public static Collider GetClosestCollider(this Collider collider, float initialRadius,
        float finalRadius, float radiusIncrement, Func<Collider, bool> isValid)
    { return getClosestCollider(collider, initialRadius, finalRadius, radiusIncrement, null, isValid); }

    public static Collider GetClosestCollider(this Collider collider, float initialRadius,
        float finalRadius, float radiusIncrement, int? layers, Func<Collider, bool> isValid)
    { return getClosestCollider(collider, initialRadius, finalRadius, radiusIncrement, layers, isValid); }

    private static Collider getClosestCollider(this Collider collider, float initialRadius,
        float finalRadius, float radiusIncrement, int? layers, Func<Collider, bool> isValid)
    {
        Vector3 center = collider.bounds.center;
        float radius = initialRadius;
        float sqrDist;
        System.Collections.Generic.IEnumerable<Collider> collidersInRadius = null;
        // The radius grows by multiplication, so it only advances when initialRadius is positive
        // and radiusIncrement is above 1. For example, initial 1, factor 2 and final 10 probe 1,
        // 2, 4 and 8, then stop at 16.
        while (radius <= finalRadius)
        {
            Collider[] colliders;
            if (layers == null)
                colliders = Physics.OverlapSphere(center, radius);
            else
                colliders = Physics.OverlapSphere(center, radius, (int)layers);

            if (colliders.Length > 0)
            {
                // The source collider is filtered out so that it never counts as its own nearest
                // match, and the optional predicate filters the rest.
                if (isValid != null)
                    collidersInRadius = colliders.Where(c => c != collider && isValid(c));
                else
                    collidersInRadius = colliders.Where(c => c != collider);

                // Where is lazy, so Any runs the filter here and the foreach below runs the same
                // query again.
                if (collidersInRadius.Any())
                    break;
            }

            radius *= radiusIncrement;
        }
        // Leaving the loop with the radius past finalRadius means no probe found a match.
        if (radius > finalRadius) return null;

        Collider closestCollider = null;
        float shortestSqrDist = float.PositiveInfinity;

        foreach (Collider c in collidersInRadius)
        {
            // Squared distances keep the ordering without square roots, and the strict comparison
            // keeps the first of tied colliders.
            sqrDist = (c.bounds.center - center).sqrMagnitude;
            if (shortestSqrDist > sqrDist)
            {
                shortestSqrDist = sqrDist;
                closestCollider = c;
            }
        }

        return closestCollider;
    }
}
