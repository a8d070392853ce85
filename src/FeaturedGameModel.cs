/*
 * Holds the image address and click-through address read from the featured-game JSON.
 */
using UnityEngine;

public class FeaturedGameModel
{
    public string HitUrl;
    public string ImageUrl;
}
