/*
 * On start, prints the data folder path and writes three lines to a file named FileName in that
 * folder. The file is created on the first write and appended to after that.
 */
using System.IO;
using UnityEngine;

public class Txtchuang : MonoBehaviour
{

    void Start()
    {
        print(Application.dataPath);
        CreateFile(Application.dataPath,  "FileName","事实是损失的哈萨弗拉基饿啊")  ;

        CreateFile(Application.dataPath, "FileName", "少时诵诗书")  ;

        CreateFile(Application.dataPath, "FileName", "氢气球去");
    }

    // Update is called once per frame
    void Update()
    {
     
    }
    //创建文件，参数一：文件路径，参数二：文件名称，参数三：文件内容
    private void CreateFile(string path, string name, string info)
    {
        //文件流信息
        StreamWriter sw;
        // The folder and name are joined with a "//" separator.
        FileInfo t = new FileInfo(path + "//" + name);
        // Whether the file already exists decides between CreateText and AppendText, so repeated
        // runs keep adding lines instead of overwriting.
        if (!t.Exists)
        {
            //如果此文件不存在则创建
            sw = t.CreateText();
        }
        else
        {
            //如果此文件存在则打开
            sw = t.AppendText();
        }
        //以行的形式写入信息
        sw.WriteLine(info);
        //关闭流
        sw.Close();
        //销毁流
        sw.Dispose();
    }
}
