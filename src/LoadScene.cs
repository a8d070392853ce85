using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadScene : MonoBehaviour
{

    [SerializeField]
    GameObject NoInternet;
    // Start is called before the first frame update
    void Start()
    {
          if (Application.internetReachability == NetworkReachability.NotReachable)
                {

            NoInternet.SetActive(true);
        }
          else
                StartCoroutine(LoadLevelAfterDelay());
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator LoadLevelAfterDelay()
    {
        yield return new WaitForSeconds(5);
      
        SceneManager.LoadSceneAsync("MainScene");
    }




}
