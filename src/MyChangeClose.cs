/*
 * Builds a character from one skeleton prefab by merging the skinned meshes of a model prefab, and
 * switches between outfits on each mouse click. Start instantiates prefabss once to record the
 * bone names of each SkinnedMeshRenderer and collects the renderers whose names contain "clothes".
 * createModel then instantiates guge as root and combines each renderer that is not an unselected
 * outfit into one SkinnedMeshRenderer on root, matching bones by name to root's own transforms.
 * Update moves currentClothe to the next outfit, wrapping to the first, and rebuilds root's
 * combined mesh the same way.
 */
using System.Collections.Generic;
using UnityEngine;

public class MyChangeClose : MonoBehaviour
{
    public GameObject prefabss;        // 这个是签证官模型预设
    public GameObject guge;           // 这是角色骨骼预设
    Animator animat;           // 动画集
    string currentClothe;

    /// <summary>
    /// Keyed by a renderer of the template instance, with the names of its bones in order, so they
    /// can be matched to the root skeleton by name.
    /// </summary>
    Dictionary<SkinnedMeshRenderer, List<string>> subBones = new Dictionary<SkinnedMeshRenderer, List<string>>();

    const string onlyclothe = "clothes";        //  五套衣服的开关名
    List<string> clothesname; 
    string[] clothesname2;
    GameObject root;             // 骨骼

    // Use this for initialization
    void Start()
    {
        clothesname = new List<string> { };
        // The template only supplies meshes, materials, bone names and the Animator setup; it is
        // destroyed once they are read.
        GameObject template = Instantiate(prefabss) as GameObject;
        animat = template.GetComponent<Animator>();              // 拿到动态机
        // 拿到当前物体的所有蒙皮网格绘制器
        foreach (SkinnedMeshRenderer smr in template.GetComponentsInChildren<SkinnedMeshRenderer>(true))
        {
            List<string> tempList = new List<string>();
            foreach (Transform bone in smr.bones)
            {
                tempList.Add(bone.name);
            }
            subBones.Add(smr, tempList);

            if (smr.name.Contains(onlyclothe))
            {
                clothesname.Add(smr.name);
            }
        }
        // Outfit order is the order GetComponentsInChildren returned the renderers.
        clothesname2 = clothesname.ToArray();
        clothesname.Clear();
        // Destroy takes effect at the end of the frame, so createModel, called next, can still
        // read the template's renderers.
        Destroy(template);
        createModel();   
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            int index = 0;
            // If currentClothe is not found the loop ends at Length and the wrap below picks
            // outfit 0. Example with 3 outfits: current at 2 gives 0, current at 0 gives 1.
            for (; index < clothesname2.Length; index++)
            {
                if (clothesname2[index] == currentClothe)
                {
                    break;
                }
            }
            if(index +1 < clothesname2.Length)
            {
                index++;
            }
            else
            {
                index = 0;
            }


            currentClothe = clothesname2[index];

            // The previous template was destroyed in an earlier frame, so the renderer keys are
            // rebuilt from a fresh instance.
            subBones.Clear();
            GameObject template = Instantiate(prefabss) as GameObject;
            animat = template.GetComponent<Animator>();              // 拿到动态机
            // 拿到当前物体的所有蒙皮网格绘制器
            foreach (SkinnedMeshRenderer smr in template.GetComponentsInChildren<SkinnedMeshRenderer>(true))
            {
                List<string> tempList = new List<string>();
                foreach (Transform bone in smr.bones)
                {
                    tempList.Add(bone.name);
                }
                subBones.Add(smr, tempList);

                if (smr.name.Contains(onlyclothe))
                {
                    clothesname.Add(smr.name);
                }
            }
            clothesname.Clear();
            Destroy(template);

            List<CombineInstance> listCombine = new List<CombineInstance>();
            List<Material> listMaterial = new List<Material>();
            List<Transform> listBone = new List<Transform>();
            // Bones are matched by name against root's transforms, and the first transform with
            // that name is used.
            Transform[] skeleton = root.GetComponentsInChildren<Transform>();

            foreach (SkinnedMeshRenderer element in subBones.Keys)
            {
                if (GetSkinnedMeshRenderer(element) != null)
                {
                    SkinnedMeshRenderer smr = GetSkinnedMeshRenderer(element);
                    // One CombineInstance per sub-mesh keeps each sub-mesh separate, so the
                    // material list built alongside lines up with them.
                    for (int sub = 0; sub < smr.sharedMesh.subMeshCount; sub++)
                    {
                        CombineInstance ci = new CombineInstance();
                        ci.mesh = smr.sharedMesh;
                        ci.subMeshIndex = sub;
                        listCombine.Add(ci);
                    }
                    listMaterial.AddRange(smr.sharedMaterials);

                    foreach (string bonesName in subBones[element])
                    {
                        foreach (Transform bone in skeleton)
                        {
                            if (bone.name != bonesName)
                            {
                                continue;
                            }
                            listBone.Add(bone);
                            break;
                        }
                    }
                }
            }
            SkinnedMeshRenderer smr2 = root.GetComponent<SkinnedMeshRenderer>();
            if (smr2 == null)
            {
                smr2 = (SkinnedMeshRenderer)root.AddComponent(typeof(SkinnedMeshRenderer));
            }

            // The previous combined mesh is destroyed before being replaced.
            Destroy(smr2.sharedMesh);
            smr2.sharedMesh = new Mesh();
            // mergeSubMeshes false keeps one sub-mesh per instance for its material, and
            // useMatrices false ignores the instances' transforms.
            smr2.sharedMesh.CombineMeshes(listCombine.ToArray(), false, false);
            smr2.bones = listBone.ToArray();
            smr2.materials = listMaterial.ToArray();

            Rootreturn();        // 方便分别拿数据
        }
    }
    GameObject Rootreturn()
    {
        return root;
    }

    SkinnedMeshRenderer GetSkinnedMeshRenderer(SkinnedMeshRenderer element)
    {
        if(currentClothe == null)
        {
            // Before any click the first outfit found is the one shown.
            currentClothe = clothesname2[0];
        }
        // Outfit renderers other than the current one are dropped; renderers without "clothes" in
        // their name are always kept.
        if (element.name.Contains(onlyclothe) && element.name != currentClothe)
        {
            return null;
        }
        return element;
    }
    GameObject createModel()
    {
        root = Instantiate(guge) as GameObject;           // 角色翻版

        List<CombineInstance> listCombine = new List<CombineInstance>();
        List<Material> listMaterial = new List<Material>();
        List<Transform> listBone = new List<Transform>();

        Transform[] skeleton = root.GetComponentsInChildren<Transform>();

        foreach (SkinnedMeshRenderer element in subBones.Keys)
        {
            if (GetSkinnedMeshRenderer(element)!= null)
            {
                SkinnedMeshRenderer smr = GetSkinnedMeshRenderer(element);
                for (int sub = 0; sub < smr.sharedMesh.subMeshCount; sub++)
                {
                    CombineInstance ci = new CombineInstance();
                    ci.mesh = smr.sharedMesh;
                    ci.subMeshIndex = sub;
                    listCombine.Add(ci);
                }
                listMaterial.AddRange(smr.materials);

                foreach (string bonesName in subBones[element])
                {
                    foreach (Transform bone in skeleton)
                    {
                        if (bone.name != bonesName)
                        {
                            continue;
                        }
                        listBone.Add(bone);
                        break;
                    }
                }
            }                    
        }
        SkinnedMeshRenderer smr2 = root.GetComponent<SkinnedMeshRenderer>();
        if (smr2 == null)
        {
            smr2 = (SkinnedMeshRenderer)root.AddComponent(typeof(SkinnedMeshRenderer));
        }

        smr2.sharedMesh = new Mesh();
        smr2.sharedMesh.CombineMeshes(listCombine.ToArray(), false ,false);
        smr2.bones = listBone.ToArray();
        smr2.materials = listMaterial.ToArray();

       // root takes the template's avatar and controller so the merged mesh animates like the
       // model prefab.
       root.GetComponent<Animator>().avatar = animat.avatar;
       root.GetComponent<Animator>().runtimeAnimatorController = animat.runtimeAnimatorController;
        return root;
    }
}
