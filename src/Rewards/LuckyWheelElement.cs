using UnityEngine;

/// <summary>
/// One slot of the lucky wheel: shows the gift's sprite and amount and keeps its type and amount
/// for the reward when the wheel stops on it.
/// </summary>
public class LuckyWheelElement : MonoBehaviour
{
    [SerializeField] UISprite sIcon;
    [SerializeField] UILabel lNumber;
    string elementType;
    int elementNumber;

    public string ElementType { get { return elementType; } }
    public int ElementNumber { get { return elementNumber; } }

    public void SetSprite(string spriteName)
    {
        sIcon.spriteName = spriteName;
    }

    public void SetNumber(int number)
    {
        elementNumber = number;
        lNumber.text = number.ToString();
    }

    public void SetType(string type)
    {
        elementType = type;
    }
}
