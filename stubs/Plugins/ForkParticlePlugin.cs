// Stand-in for the Fork Particle effects plug-in: its test effect only prints.
using UnityEngine;

public class ForkParticlePlugin
{
    static ForkParticlePlugin instance;

    public static ForkParticlePlugin Instance
    {
        get
        {
            if (instance == null)
                instance = new ForkParticlePlugin();
            return instance;
        }
    }

    public void Test()
    {
        Debug.Log("Fork particle: test effect");
    }
}
