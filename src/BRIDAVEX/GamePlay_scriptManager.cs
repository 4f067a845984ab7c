/*
 * Sets up the race scene and keeps the camera target current. Awake stores this instance in gpsm,
 * sets AudioListener.volume from the saved Volume (0 if it was never saved), hides every car and
 * shows only the one at index SelCar, then points the VehicleCameraController at that car and
 * enables it. Each frame, Update reads camerachange: 0 aims the camera at
 * All_car_checkpoints[SelCar], and any other value aims it at the car itself. camerachange() flips
 * the stored flag, and the new target is applied on the next Update. SelCar must be a valid index
 * in both arrays.
 */
using UnityEngine;
namespace BRIDAVEX
{
    public class GamePlay_scriptManager : MonoBehaviour
    {
        public GameObject _camera_Main;
        public GameObject[] All_cars;
        public GameObject[] All_car_checkpoints;
        public bool checkcar;
        public static GamePlay_scriptManager gpsm;
        private void Awake()
        {
           
            gpsm =this;
            print(PlayerPrefs.GetFloat("Volume"));
            AudioListener.volume = PlayerPrefs.GetFloat("Volume");
            for (int i = 0; i < All_cars.Length; i++)
            {
                All_cars[i].SetActive(false);
            }
            All_cars[PlayerPrefs.GetInt("SelCar")].SetActive(true);

            _camera_Main.GetComponent<VehicleCameraController>().target = All_cars[PlayerPrefs.GetInt("SelCar")].gameObject.transform;
            _camera_Main.GetComponent<VehicleCameraController>().enabled = true;
        }
        void Update()
        {
           if(PlayerPrefs.GetInt("camerachange") == 0)
            {
                checkcar = true;
            }
            else
            {
                checkcar = false;
            }
            if (checkcar == true) { 
             _camera_Main.GetComponent<VehicleCameraController>().target = All_car_checkpoints[PlayerPrefs.GetInt("SelCar")].gameObject.transform;
            }
            else
            {
             _camera_Main.GetComponent<VehicleCameraController>().target = All_cars[PlayerPrefs.GetInt("SelCar")].gameObject.transform;
            }
            
        }
        public void camerachange()
        {
            if (PlayerPrefs.GetInt("camerachange") == 0)
            {
                PlayerPrefs.SetInt("camerachange", 1);
            }
            else
            {
                PlayerPrefs.SetInt("camerachange", 0);
            }
        }
    }
}
