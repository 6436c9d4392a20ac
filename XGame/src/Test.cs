/*
 * Scratch behaviour using UniRx that, each frame, increments one of two reactive ints depending on
 * b, and logs adds made to a reactive dictionary.
 */
using UnityEngine;
using UniRx;

public class Test : MonoBehaviour {


    ReactiveProperty<int> rl = new ReactiveProperty<int>();
    ReactiveProperty<int> rr = new ReactiveProperty<int>();

    ReactiveDictionary<int, int> rd = new ReactiveDictionary<int, int>();

    bool b;
    void Awake()
    {
     
    }

	// Use this for initialization
	void Start () {

        rd.Add(1, 1);
        rd.ObserveAdd().Subscribe(x => { Debug.Log(x); });
      
	}
	
	// Update is called once per frame
	void Update () {

        if(b)
            rl.Value++;
        else
            rr.Value++;

    }
}
