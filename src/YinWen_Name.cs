/*
 * Exposes a public array of English given names for other components. Nothing here reads it, and
 * because the field is serialized, values saved in the inspector replace this initializer.
 */
using UnityEngine;

public class YinWen_Name : MonoBehaviour
{
    public string[] YW_Name = { "Emma", "Edith", "Joyce", "lay", "Hailey", "Gloria", "Jessie", "Aman", "Abby", "Lorrai", "Anne", "Bella",
    "olin", "Larissav", "Sophia", "Ashley", "Ivya1", "Stella", "Amy", "Lucy", "Jennifei", "Chelse", "Marian", "Loren", "Sarah", "Katean", "Larissa", "Kelly", "Joyce",
    "Andrew", "Alonso", "Tankard", "Harriet", "Aidan", "Karen", "lrene", "Caiden", "Leon", "Albert", "Easter", "Alex", "Nick", "Gwendolyn", "Diego", "Jacquelyn",
    "Eve", " Hale", "Lionel", "Jonas", "Osborn", "Solomon", "Roy", "Sean", "Abel", "Ben", "Carl", "Cedric", "Dylan", "Gordon", "Hale", "Hyman", "Hugo", "Lawrence",
    "Leo", "Lester", "Steven", "Tyrone", "Vic", "Xavier", "Tim", "Philip", "Kenneth", "Fay", "Olaf", "Kenyatta", "Meryl" };
}
