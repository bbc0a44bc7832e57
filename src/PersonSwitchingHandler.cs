using UnityEngine;
using SWS;


/// <summary>
/// Hides the lying person for the current level when the injured person is picked up.
/// </summary>
public class PersonSwitchingHandler : MonoBehaviour
{




    public GameObject level1LyingPerson, level1PersonInHand , level4LyingPerson ,level4PersonInHand , level7LyingPerson , level7PersonInHand , level6LyingPerson,level6PersonInHand , level8LyingPerson , level8PersonInHand ;

    public GameObject level9LyingPerson ,level9PersonInHand , level13LyingPerson ,level13PersonInHand , level14LyingPerson1, level14LyingPerson2,level14PersonInHand , level15LyingPerson1 , level15LyingPerson2 , level15PersonInHand , level16LyingPerson1 , level16LyingPerson2 , level16PersonInHand;



    int currentLevel;


    

    public void SwitchPersons()
    {
        

        // Level numbers and field names do not match one to one: level 3 hides level4LyingPerson
        // and level 9 hides level8LyingPerson. Levels with no branch change nothing.
        currentLevel = GameConstants.currentLevel;
        if(currentLevel == 1)
        {
            level1LyingPerson.SetActive(false); //to hide the lying person in the beginning
        }

        else if(currentLevel == 3)
        {
            level4LyingPerson.SetActive(false); //to hide the lying person in the beginning
        }

        else if(currentLevel == 6)
        {
            Debug.Log("person active");
            level6LyingPerson.SetActive(false); //to hide the lying person in the beginning
        }

        else if(currentLevel == 7)
        {
            level7LyingPerson.SetActive(false); //to hide the lying person in the beginning
        }
        else if(currentLevel == 9)
        {
            level8LyingPerson.SetActive(false); //to hide the lying person in the beginning
        }


    }



    public void HidePersonInHand()
    {
    }
    
}
