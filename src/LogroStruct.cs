/*
 * Plain data struct with no behavior. Copying it copies only the references to its two
 * dictionaries, so the copies share and mutate the same dictionary instances.
 */
using System.Collections.Generic;

    struct LogroStruct
	{
       public int     Id;
       public int     premio;
	   public string  descripcion;
       public Dictionary<string,int> Requisitos;
       public Dictionary<string,int> RequerimientoPersonaje;
       public int     UltimoPersonaje;
       public bool    Habilitado;
       public bool    Conseguido;
       public bool    PremioCobrado;	
    }
