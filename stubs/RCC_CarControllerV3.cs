// Stand-in for the Realistic Car Controller asset's car physics (RCC_CarControllerV3): the game only turns it off.
public class RCC_CarControllerV3 : UnityEngine.MonoBehaviour { }
