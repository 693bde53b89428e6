using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One tutorial step. FoodIngredientsList starts empty rather than null.
/// </summary>
public class TutorialInfo
{
    public int Id;
    public bool NeedDrink;
    public string DrinkId;
    public bool NeedFood;
    public int Reward;
    public List<string> FoodIngredientsList = new List<string>();
}
