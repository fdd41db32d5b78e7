/*
 * On Awake, loads a prefab from Resources and keeps only its fourth child, moving it under this
 * object. It gives that child's nested sprite renderer a sprite made from _snipeScope, tinted with
 * _matColor. The child is then placed at the _snipeScopePos pose and stored in
 * partsData._snipeCam.
 */
using UnityEngine;


public class ModScopeLoader : MonoBehaviour
{
    public Texture2D _snipeScope;
    public Transform _snipeScopePos;
    public Color32 _matColor;

    void BuildScope()
    {
        GameObject _scope = Instantiate(Resources.Load<GameObject>("models/parts/weapon/S03_01"), gameObject.transform);
        GameObject _null = _scope.transform.GetChild(3).gameObject;
        // The child is reparented first because destroying the prefab copy also destroys its
        // children.
        _null.transform.SetParent(gameObject.transform);
        Destroy(_scope);
        SpriteRenderer _renS2 = _null.transform.GetChild(0).transform.GetChild(0).GetComponent<SpriteRenderer>();
        // The sprite covers the whole texture, with its pivot at the centre.
        Sprite _sr = Sprite.Create(_snipeScope, new Rect(0f, 0f, _snipeScope.width, _snipeScope.height), new Vector2(0.5f, 0.5f));
        _renS2.sprite = _sr;
        _renS2.material.SetColor("_TintColor", _matColor);
        _null.transform.localPosition = _snipeScopePos.transform.localPosition;
        _null.transform.localRotation = _snipeScopePos.transform.localRotation;
        gameObject.GetComponent<partsData>()._snipeCam = _null;
    }

    void Awake()
    {
        BuildScope();
    }
}
