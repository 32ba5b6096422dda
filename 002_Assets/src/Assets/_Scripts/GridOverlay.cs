/*
 * Holds grid settings: cell size, radius, fading strength, a line material and an opaque mid-grey
 * default color.
 */
using UnityEngine;
using UnityEngine.Tilemaps;

public class GridOverlay : MonoBehaviour
{
    public float gridSize = 1; 
    public float gridRadius = 100; 
    public float fadingStrength = 1;
    public Material lineMaterial;
    public Color gridColor = new Color(0.5f, 0.5f, 0.5f, 1f);
}
