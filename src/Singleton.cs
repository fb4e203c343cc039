using UnityEngine;

/// <summary>
/// Singleton Generic Base Class
/// Use for creating Singleton Instances
/// </summary>

public class Singleton<T> : MonoBehaviour where T : Singleton<T> {
  //singleton instance
  private static T _mInstance;
  
  protected static Singleton<T> mInstance {
    get {
      if (!_mInstance) {
        //check singleton instance of derived class type
        T[] objects = FindSceneObjectsOfType (typeof(T)) as T[];
        if (objects.Length > 0) {
          if (objects.Length == 1) {
            _mInstance = objects [0];
            _mInstance.gameObject.name = typeof(T).Name;
            return _mInstance;
          }
          // more than one instance are present error
          Debug.LogError ("You have more than one " + typeof(T).Name + " in the scene. You only need 1, it's a singleton!");
          foreach (T obj in objects) {
            Destroy (obj.gameObject);
          }
        }

        //set class name as game object name
        //create object
        var go = new GameObject (typeof(T).Name, typeof(T));
        //get component
        _mInstance = go.GetComponent<T> ();
        //don't destroy the object so its always stay in scene hirearchy
        DontDestroyOnLoad (go);
      }
      return _mInstance;
    }
    set {
      _mInstance = value as T;
    }
  }
}
