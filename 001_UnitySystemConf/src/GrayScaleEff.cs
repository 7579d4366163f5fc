/*
 * Bundles a grayscale image effect with its ramp offset and script.
 */
using UnityEngine;

public struct GrayScaleEff
{
    public NoParamScript np;
    public float rampOffset;
    public GrayscaleEffect grayscaleEff;
}
