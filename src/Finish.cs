/*
 * Counts each distinct car tagged "Car" that enters this trigger; when every car has arrived and
 * gametype is 0, it calls Winning.
 */
using UnityEngine;

public class Finish : MonoBehaviour
{
    private int car_number, car_counted;

    void Start()
    {
        GameObject[] cars = GameObject.FindGameObjectsWithTag("Car");
        // The total is read once at Start.
        car_number = cars.Length;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Car" && !other.GetComponent<Car>().counted)
        {
            car_counted++;
            other.GetComponent<Car>().counted = true;
            if (car_counted == car_number && Camera.main.GetComponent<general>().gametype == 0)
            {
                Camera.main.GetComponent<general>().Winning();
            }
        }
    }

    public void Reset()
    {
        GetComponent<BoxCollider2D>().enabled = true;
        car_counted = 0;
    }
}
