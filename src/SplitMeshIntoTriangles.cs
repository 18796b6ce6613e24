using UnityEngine;
using System.Collections;

	public class SplitMeshIntoTriangles : MonoBehaviour
	{
		// SplitMesh() splits any mesh into triangles (with duplicate vertices)
		IEnumerator SplitMesh()
		{
			MeshFilter MF = GetComponent<MeshFilter>();
			MeshRenderer MR = GetComponent<MeshRenderer>();
			Mesh M = MF.mesh;
	 
			Vector3[] verts = M.vertices;
			Vector3[] normals = M.normals;
			Vector2[] uvs = M.uv;
			
			GameObject player = GameObject.FindWithTag("Player");
			// Each submesh uses the material with the same index
			for (int submesh=0; submesh<M.subMeshCount; submesh++)
			{
				int[] indices = M.GetTriangles(submesh);   
				for (int i=0; i<indices.Length; i+=3)
				{
					// Create a new mesh for each triangle
					Vector3[] newVerts = new Vector3[3];
					Vector3[] newNormals = new Vector3[3];
					Vector2[] newUvs = new Vector2[3];
	
					for (int n=0; n<3; n++)
					{
						int index = indices[i+n];
						newVerts[n] = verts[index];
						// Every vertex needs a UV and a normal, or these lookups throw.
						newUvs[n] = uvs[index];
						newNormals[n] = normals[index];
					}
					Mesh mesh = new Mesh();
 
					mesh.vertices = newVerts;
					mesh.normals = newNormals;
					mesh.uv = newUvs;
					// Both windings are listed so each piece renders from the front and the back.
					mesh.triangles = new int[] {0,1,2,
									2,1,0};
					
					// Create new object
					GameObject GO = new GameObject("Triangle " + (i/3));
					GO.transform.position = transform.position;
					GO.transform.rotation = transform.rotation;
					
					// Add mesh renderer with proper material,
					GO.AddComponent<MeshRenderer>().material = MR.materials[submesh];
					// Add mesh filter
					GO.AddComponent<MeshFilter>().mesh = mesh;
					
					// Add collider
					GO.AddComponent<BoxCollider>();
					
					// Add rigidbody to make it explode
					Rigidbody rbody = GO.AddComponent<Rigidbody>();
					rbody.AddExplosionForce(100f, transform.position, 300f);
					
					// The player's collider stays off until the slow motion ends, then it is
					// turned back on below.
					player.collider.enabled = false;
					// Destroy 2 to 7 seconds after impact
					Destroy(GO, 2f+Random.Range(0f,5f));
				}
			}
			
			// Hide original mesh
			MR.enabled = false;
			// slow time down while the triangles explode
			
			Time.timeScale = 0.5f;
			// WaitForSeconds runs on scaled time, so at timeScale 0.5 this lasts about 4 real
			// seconds.
			yield return new WaitForSeconds(2.0f);
			Time.timeScale = 1f;
			
			player.collider.enabled = true;
			Destroy(gameObject);
		}
		
		void OnMouseDown()
		{
			// A mesh already split has its renderer hidden and is not split again.
			if(renderer.enabled)
				StartCoroutine(SplitMesh());
		}
		
		   
		// Start is called before the first frame update
		void Start()
		{
			StartCoroutine(SplitMesh());
		}
   }
