using UnityEngine;

// Placeholder art shared by the scene builders: blank objects, renderers without meshes, named silent clips.
public static class Art
{
    public static GameObject Obj(string name, GameObject parent = null, string tag = null)
    {
        var go = new GameObject(name);
        if (parent != null) { go.transform.parent = parent.transform; go.transform.localPosition = Vector3.zero; }
        if (tag != null) go.tag = tag;
        return go;
    }

    public static GameObject Visual(string name, GameObject parent = null, string tag = null)
    {
        var go = Obj(name, parent, tag);
        go.AddComponent<Renderer>();
        return go;
    }

    public static AudioClip Clip(string name, float length = 2f) { return new AudioClip(name, length); }

    public static AudioSource Audio(GameObject go, AudioClip clip = null)
    {
        var source = go.AddComponent<AudioSource>();
        source.clip = clip;
        return source;
    }
}
