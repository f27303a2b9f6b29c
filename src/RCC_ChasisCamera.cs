/*
 * Resets the Rigidbody's interpolation at Start and on FixShake. It turns interpolation off for
 * one physics step, then back to Interpolate, and does nothing if the object has no Rigidbody.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("BoneCracker Games/Realistic Car Controller/Camera/Chasis Camera")]
public class RCC_ChasisCamera : MonoBehaviour
{
    void Start()
    {
        StartCoroutine("FixShakeDelayed");
    }

    public void FixShake()
    {
        StartCoroutine("FixShakeDelayed");
    }

    IEnumerator FixShakeDelayed()
    {
        if (!GetComponent<Rigidbody>())
            yield break;

        // Waiting for a physics step between the two changes gives the None setting a full step
        // before it is restored.
        yield return new WaitForFixedUpdate();

        GetComponent<Rigidbody>().interpolation = RigidbodyInterpolation.None;

        yield return new WaitForFixedUpdate();

        GetComponent<Rigidbody>().interpolation = RigidbodyInterpolation.Interpolate;
    }
}
