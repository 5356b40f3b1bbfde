/*
 * Holds a three-dimensional string table for words and an enumeration of eleven language codes.
 */
using UnityEngine;


#region невидимое взаимодействие с xml
public struct Lang
{
    // w[языки_точнее_eng_ru, параметры_товаров_и_т_п_5_штук_и_массив_языков, массив_5_слов]={{}}
    public string[,,] w;
}
public struct Lngs
{


    /// <summary>
    /// Members take the values zero through ten in the order they are declared.
    /// </summary>
    public enum lngs { eng, ru, it, es, po, fr, de, ch, co, ya, ta };
}

#endregion
