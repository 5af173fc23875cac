/*
 * A component that exposes itself through static THIS and holds an untyped item list.
 */
using System.Collections.Generic;
using UnityEngine;

public class BHLevelEditorBase : MonoBehaviour
{
    public static BHLevelEditorBase THIS;

    public List<object> items = new List<object>();

    void Awake()
    {
        THIS = this;
    }
}
