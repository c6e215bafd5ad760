// Stand-in for UnityEngine.Object: a named thing; Instantiate copies a scene object, Destroy removes it.
namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original)
        {
            GameObject copy = original.Copy();
            copy.SendToTree("Awake");
            return copy;
        }

        public static void Destroy(Object obj)
        {
            GameObject go = (GameObject)obj;
            go.transform.Attach(null);
            go.Forget();
            HostLoop.Show(go.name + " destroyed");
        }
    }
}
