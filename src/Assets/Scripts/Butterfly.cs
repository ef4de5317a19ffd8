/*
 * Moves the sprite forever along a chain of named iTween paths and then back along them. Each leg
 * ends by calling Fly2, which either starts the next forward leg after a 2 second pause or, once
 * counter reaches numofPath, sets flyingBack and replays the legs reversed. The last reversed leg
 * uses the base path and calls Fly, which waits 2 seconds and restarts the forward run. counter
 * and flyingBack carry the state between these callbacks.
 */
using UnityEngine;
using System.Collections;

public class Butterfly : MonoBehaviour {

    public string path;
    public bool flipIt;
    private SpriteRenderer sr;
    private bool flyingBack;
    /// <summary>
    /// Number of the current leg; leg 1 uses path alone, and leg n above 1 uses path with n
    /// appended.
    /// </summary>
    private int counter = 1;
    public float time = 10f;
    public int numofPath = 4;

    void Start()
    {
        sr = gameObject.GetComponent<SpriteRenderer>();
        iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath(path), "time", time, "easetype",
        "Linear", "islocal", false,"onstart","EnableSprite" ,"oncomplete", "Fly2"));
    }

    void Fly2()
    {
        if (counter < numofPath && !flyingBack)
        {
            sr.flipX = flipIt;
            counter++;
            StartCoroutine(Fly2CoRoutien());
        }
        else
        {
            flyingBack = true;
            sr.flipX = !flipIt;
            if (counter > 1)
            {
                StartCoroutine(FlyReverseCoRoutien());
            }
            else
            {
                iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPathReversed(path), "time", time, "easetype",
                "Linear", "islocal", false, "onstart", "EnableSprite", "oncomplete", "Fly"));
            }
        }
    }

    void Fly()
    {
        StartCoroutine(FlyLoop());
    }
    IEnumerator FlyLoop()
    {
        yield return new WaitForSeconds(2f);
        sr.flipX = !flipIt;
        flyingBack = false;
        iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath(path), "time", time, "easetype",
        "Linear", "islocal", false, "onstart", "EnableSprite", "oncomplete", "Fly2"));
    }

    IEnumerator Fly2CoRoutien()
    {
        yield return new WaitForSeconds(2f);
        iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath(path+counter), "time", time, "easetype",
        "Linear", "islocal", false, "onstart", "EnableSprite", "oncomplete", "Fly2"));
    }

    /// <summary>
    /// counter drops only after the reversed move starts, so with counter 4 this replays path+"4"
    /// and the next Fly2 sees 3; at 1 Fly2 reverses the base path.
    /// </summary>
    IEnumerator FlyReverseCoRoutien()
    {
        yield return new WaitForSeconds(2f);
        iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPathReversed(path + counter), "time", time, "easetype",
        "Linear", "islocal", false, "onstart", "EnableSprite", "oncomplete", "Fly2"));
        counter--;
    }
}
