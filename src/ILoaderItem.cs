/*
 * Contract for an item loaded from a URL; extending IEnumerator lets it be stepped like an
 * enumerator.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public interface ILoaderItem : IEnumerator
{
    string URL { get; }
    void LoadCompletedHandler(object content);
    void LoadErrorHandler(string error);
    bool IsDone();
    bool UpdateProgress();
    void UnLoad(bool unloadAllLoadedObjects);
}
